/*
 * Serves the bus map page and answers its script's Ajax calls, giving bus stop coordinates and a
 * found route to the map-drawing JavaScript that the page injects. On each load the page registers
 * itself for Ajax, fills the business layer's static list of all stops and emits the script. A
 * search runs as two write calls. Each one holds a lock on the business class whose static lists
 * it fills and copies those lists into the caller's Session. Separate read calls then return the
 * Session copies, so the script must call each writer before its matching readers, which
 * fnFindBusPath does.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ajax;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.PCWebPackage
{
    public partial class DefaultU : System.Web.UI.Page
    {

        // Save message here
        string strBusStopMessageLog = "";
        //0 : Default,1 : ShowInCircle
        int iType = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration makes the [AjaxMethod] members below callable from the emitted script
            // as DefaultU.methodName(...), which is how every script call in this class reaches
            // the server.
            Utility.RegisterTypeForAjax(typeof(DefaultU));

            // This runs on every load, postbacks included, and fills static lists that
            // loadAllBusStopCoorX, loadAllBusStopCoorY and loadAllBusStopIndex read later for the
            // lookup mode.
            BusStopBL.LoadAllBusStopBL(ref strBusStopMessageLog);

            JScriptExec();
        }
        
        [AjaxMethod]
        public System.Array loadAllBusStopCoorX()
        {
            // The getter locks typeof(BusStopBL), the same object LoadBusStopByBS_Begin_End locks,
            // so no copy is taken while that search runs. ToArray returns a new array that the
            // Ajax layer sends to the script.
            lock (typeof(BusStopBL))
            {
                return BusStopBL.arrAllBusStopCoorX.ToArray();
            }
        }
        [AjaxMethod]
        public System.Array loadAllBusStopCoorY()
        {
            lock (typeof(BusStopBL))
            {
                return BusStopBL.arrAllBusStopCoorY.ToArray();
            }
        }
        [AjaxMethod]
        public String loadAllBusStopIndex()
        {
            lock (typeof(BusStopBL))
            {
                // The count is sent as a string, and the script uses it as the loop bound over the
                // two coordinate arrays in showMarkerWithinCircle.
                return BusStopBL.iAllBusStopIndex.ToString();
            }
        }   
        [AjaxMethod]
        public void switchType(int type) {
            this.iType = type;
        }
        // Kết quả tìm đường của mỗi người dùng được chép vào Session của họ, các hàm sau đọc lại từ đó
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public System.Array LoadBusStopByBS_Begin_End_CoorY()
        {
            // This returns whatever LoadBusStopByBS_Begin_End last stored for this session. Before
            // any search the key is absent, and null is returned, because casting null to
            // System.Array succeeds.
            return (System.Array)HttpContext.Current.Session["arrBusStopByRouteCoorY"];
        }
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public System.Array LoadBusStopByBS_Begin_End_CoorX()
        {
            return (System.Array)HttpContext.Current.Session["arrBusStopByRouteCoorX"];
        }
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public int LoadBusStopByBS_Begin_End_Index()
        {
            // Convert.ToInt32 turns a missing entry (null) into 0, so drawRoute in the script
            // draws no stop markers before a search.
            return Convert.ToInt32(HttpContext.Current.Session["iBusStopByRouteIndex"]);
        }
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string LoadBusStopByBS_Begin_End(string strBS_Begin,string strBS_End)
        {
            string strRouteName = "";
            // BusStopBL keeps search results in static fields. Holding the lock across the search
            // and all four Session writes stops another request from refilling those lists between
            // this search and its copies.
            lock (typeof(BusStopBL))
            {
                BusStopBL.LoadBusStopByBusStopBegin_EndBL(ref strRouteName,strBS_Begin,strBS_End);
                // ToArray copies each list into a new array, so the Session values stay fixed when
                // the next search refills the shared lists.
                HttpContext.Current.Session["arrBusStopByRouteCoorX"] = BusStopBL.arrBusStopByRouteCoorX.ToArray();
                HttpContext.Current.Session["arrBusStopByRouteCoorY"] = BusStopBL.arrBusStopByRouteCoorY.ToArray();
                HttpContext.Current.Session["arrBusStopByRouteName"] = BusStopBL.arrBusStopByRouteName.ToArray();
                HttpContext.Current.Session["iBusStopByRouteIndex"] = BusStopBL.iBusStopByRouteIndex;
                // The script writes this returned text as HTML into the element 'pttdd'.
                return BusStopBL.strThongTinDuongDi;
            }
        }  

        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public System.Array LoadBusStopByBS_Begin_End_Name() {
            return (System.Array)HttpContext.Current.Session["arrBusStopByRouteName"];
        }

         [AjaxMethod(HttpSessionStateRequirement.Read)]
        public System.Array loadPoint_CoorY() {
            return (System.Array)HttpContext.Current.Session["arrPointList_CoorY"];
        }
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public System.Array loadPoint_CoorX() {
            return (System.Array)HttpContext.Current.Session["arrPointList_CoorX"];
        }
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public int loadPoint_Index() {
            // A missing entry becomes 0, so drawRoute builds a polyline with no points for a
            // session that never searched.
            return Convert.ToInt32(HttpContext.Current.Session["iPointList_Index"]);
        }
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public void LoadBusPathByBusStop(string strBS_Begin,string strBS_End) {
            string strMessageLog = "";
            // This is the same lock object that the Synchronized attribute on
            // ViewBusPathByBusStopBL uses. Monitor locks are reentrant, so the call still
            // proceeds, and keeping the lock through the copies below stops another search from
            // clearing the point lists before they reach this Session.
            lock (typeof(FindBusPathBL))
            {
                FindBusPathBL.ViewBusPathByBusStopBL(ref strMessageLog, strBS_Begin, strBS_End);
                HttpContext.Current.Session["arrPointList_CoorX"] = FindBusPathBL.arrPointList_CoorX.ToArray();
                HttpContext.Current.Session["arrPointList_CoorY"] = FindBusPathBL.arrPointList_CoorY.ToArray();
                // When the search finds no result or a stop's detail is missing, this stores 0 and
                // the arrays are empty, so the script draws an empty path.
                HttpContext.Current.Session["iPointList_Index"] = FindBusPathBL.iPointList_Index;
            }
        }
        public void JScriptExec()
        {
            // This emits the script keyed by page type and "InitializeMap". A second registration
            // with the same type and key is ignored, so the block appears once per page.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "InitializeMap", InitilizeMap());
        }
        public string InitilizeMap()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The script keeps all map state in page globals: the lookup-mode stop arrays from
            // loadShowInCirclePoints, the route stops and path points from fnFindBusPath, the
            // drawn circle, lookup markers, and route overlays. The value of type decides what a
            // map click does: 1 draws a circle and its stops, 0 closes the info window. Before
            // drawing, drawRoute removes every overlay in _arrRouteOverlay. It then adds one
            // marker per route stop, up to the stop count, and one polyline through the path
            // points, up to the point count, with X passed as latitude and Y as longitude.
            sb.Append("<script>");
            // drawCircle turns miles into degrees. _deviation is the center-to-west-edge longitude
            // span divided by _distanceatlevel13, so with a span equal to that constant and
            // _radius 1, circleLat = 1 / 3963 * 57.2958 ≈ 0.01446 degrees, and circleLng widens
            // that by 1/cos(lat). The first vertex (theta 0) lies at (lat, lng + circleLng), so
            // _circleradius equals circleLng squared. showMarkerWithinCircle keeps each stop whose
            // squared degree distance from the click is below that value. Halving the span halves
            // the radius.
            sb.Append(@"
                var _map;
                var centerLatitude = 10.779622500015304;
                var centerLongitude = 106.68488502502441;
                var startZoom = 13;
                // Show In Circle (Khoanh Vung)
                var _arrShowInCircle_BusCoorX = new Array();
                var _arrShowInCircle_BusCoorY = new Array();
                var _ShowInCircle_BusCoorIndex=0;
                //Load Bus Stop
                var _arrBusStopByRouteID_BusCoorX = new Array();
                var _arrBusStopByRouteID_BusCoorY = new Array();
                var _BusStopByRouteID_BusCoorIndex=0;
                var _arrBusStopByRouteID_Name = new Array();
                //Load Point
                var _arrPoint_BusCoorX = [];
                var _arrPoint_BusCoorY = [];
                var _Point_Index=0;
                //Draw Circle
                var pointNum = 64; //64 point to draw a circle
                var _radius = 1; // radius dùng để tính tỷ lệ
                var _offset = 0.0113155;
                var _lat;
                var _lng;
                var _zoomlevel;
                var _deviation = 1; // phương sai khoảng cách từ tâm ra biên của các level
                var chkDrawLayer = 0; //Kiểm tra đã vẽ circle chưa
                var _distanceatlevel13 = 0.087890625; // This is the distance from the center to the left edge in degrees at zoom level 13.
                var _circleradius;  // radius thực
                var d2r = Math.PI / 180;   // degrees to radians: 1 rad = ? độ
                var r2d = 180 / Math.PI;   // radians to degrees: 1 độ = ? rad
                var EarthsRadius = 3963; // 3963 is the radius of the earth in miles
                var _circleArr = [];
                //InfoWindow
                var infoWindow = null;
                //Add Marker
                var _arrMarker = [];
                //Lộ trình đang vẽ: marker và polyline của lần tìm trước, xóa khi vẽ lộ trình mới
                var _arrRouteOverlay = [];
                //Toolbox
                var type=0;

                function drawCircle(radius, points, lat, lng, map) {

                    var circleLat = (radius / EarthsRadius) * r2d;
                    var circleLng = circleLat / Math.cos(lat * d2r);
                    var mapCordinates = new Array();
                    for (var i = 0; i < (points + 2); i++) {
                        var theta = Math.PI * (i / (points / 2));
                        var vertexLng = lng + (circleLng * Math.cos(theta));
                        var vertexLat = lat + (circleLat * Math.sin(theta));
                        mapCordinates.push(new google.maps.LatLng(vertexLat, vertexLng));
                    }
                    //Tính circle radius
                    _circleradius = (mapCordinates[0].lat() - lat) * (mapCordinates[0].lat() - lat) + (mapCordinates[0].lng() - lng) * (mapCordinates[0].lng() - lng);
                    deleteCircleOverlays();
                    var circle = new google.maps.Polygon({
                        path: mapCordinates,
                        strokeColor: '#6671FA',
                        strokeOpacity: 0.8,
                        strokeWeight: 2,
                        fillColor: '#B5C8EF',
                        fillOpacity: 0.5
                    });
                    circle.setMap(map);
                    _circleArr.push(circle);
                    chkDrawLayer = 1;
                }
                
                function deleteCircleOverlays() {
                    if (_circleArr) {
                        for (i in _circleArr) {
                            _circleArr[i].setMap(null);
                        }
                        _circleArr.length = 0;
                    }
                }

                function deleteMarkerOverlays() {
                    if (_arrMarker) {
                        for (i in _arrMarker) {
                            _arrMarker[i].setMap(null);
                        }
                        _arrMarker.length = 0;
                    }
                }
                
                function loadShowInCirclePoints()
                {   
                    _ShowInCircle_BusCoorIndex = DefaultU.loadAllBusStopIndex().value;
                    _arrShowInCircle_BusCoorX = DefaultU.loadAllBusStopCoorX().value;
                    _arrShowInCircle_BusCoorY = DefaultU.loadAllBusStopCoorY().value;
                }
                
                function fnFindBusPath()
                {
                    var BS_Begin = document.getElementById('txtStart').value;
                    var BS_End = document.getElementById('txtEnd').value;

                    var ttdd = DefaultU.LoadBusStopByBS_Begin_End(BS_Begin,BS_End).value;
                    document.getElementById('pttdd').innerHTML = ttdd;

                    _arrBusStopByRouteID_BusCoorX =DefaultU.LoadBusStopByBS_Begin_End_CoorX().value;
                    _arrBusStopByRouteID_BusCoorY =DefaultU.LoadBusStopByBS_Begin_End_CoorY().value;
                    _BusStopByRouteID_BusCoorIndex =DefaultU.LoadBusStopByBS_Begin_End_Index().value;
                    _arrBusStopByRouteID_Name = DefaultU.LoadBusStopByBS_Begin_End_Name().value;

                    DefaultU.LoadBusPathByBusStop(BS_Begin,BS_End);

                    _arrPoint_BusCoorX = DefaultU.loadPoint_CoorX().value;
                    _arrPoint_BusCoorY = DefaultU.loadPoint_CoorY().value;
                    _Point_Index = DefaultU.loadPoint_Index().value;
                    drawRoute(_map);
                }

                function showMarkerWithinCircle(pointX,pointY,pointIndex,lat, lon, map, circleradius) {
                    deleteMarkerOverlays();

                    var checkCordinate;
                    for (var i = 0; i < pointIndex; i++) {
                        checkCordinate = (pointX[i] - lat) * (pointX[i] - lat) + (pointY[i] - lon) * (pointY[i] - lon);
                        if (checkCordinate < circleradius) {
                            var newlatlng = new google.maps.LatLng(pointX[i], pointY[i]);
                            var marker = new google.maps.Marker({
                                position: newlatlng,
                                map: map
                            });
                            _arrMarker.push(marker);
                        } //end if
                    } //end for

                }

                function initialize() {
                    //Create a Map
                    var myOptions = {
                        zoom: startZoom,
                        center: new google.maps.LatLng(centerLatitude, centerLongitude),
                        mapTypeId: google.maps.MapTypeId.ROADMAP,
                        streetViewControl: false,
                        styles: [
                        {
                            featureType: 'transit',
                            stylers: [
                            { visibility: 'off' }
                            ]
                        }
                        ]
                    };
                    _map = new google.maps.Map(document.getElementById('mapDiv'), myOptions);
                    
                    //Draw Circle
                   google.maps.event.addDomListener(_map, 'click', function (event) {
                        if(type==1){//lookup
                            _lat = event.latLng.lat();
                            _lng = event.latLng.lng();
                            var w = _map.getBounds().getSouthWest().lng(); //Lấy tọa độ lng của vùng biên bản đồ
                            var centerLng = _map.getCenter().lng(); // Lấy tọa độ lng ở giữa của bản đồ
                            var distance = centerLng - w; // Lấy khoảng cách từ giữa --> biên
                            _deviation = distance / _distanceatlevel13; // Tính tỷ lệ từ giữa ra biên
                            //Khi zoom tăng tên thì distance sẽ nhỏ xuống, ng lại tăng lên khi zoom nhỏ xuống
                            //alert(ylevel);

                            drawCircle(_radius * _deviation, pointNum, _lat, _lng, _map);
                            showMarkerWithinCircle(_arrShowInCircle_BusCoorX,_arrShowInCircle_BusCoorY,_ShowInCircle_BusCoorIndex, _lat, _lng, _map, _circleradius);
                        }
                        else if(type==0){//default
                            if (infoWindow != null) infoWindow.close();
                            //addMarker(_map,event.latLng.lat(),event.latLng.lng(),'Test','Hello World');
                        }
                    });

                    //zoom change
                    google.maps.event.addDomListener(_map, 'zoom_changed', function (oldLevel, newLevel) {
                        if(type == 1){//lookup
                            _zoomlevel = newLevel;
                            if (chkDrawLayer == 1) {
                                var w = _map.getBounds().getSouthWest().lng(); //Lấy tọa độ lng của vùng biên bản đồ
                                var centerLng = _map.getCenter().lng(); // Lấy tọa độ lng ở giữa của bản đồ
                                var distance = centerLng - w; // Lấy khoảng cách từ giữa --> biên
                                _deviation = distance / _distanceatlevel13; // Tính tỷ lệ từ giữa ra biên
                                //Khi zoom tăng tên thì distance sẽ nhỏ xuống, ng lại tăng lên khi zoom nhỏ xuống
                                drawCircle(_radius * _deviation, pointNum, _lat, _lng, _map);
                                showMarkerWithinCircle(_arrShowInCircle_BusCoorX,_arrShowInCircle_BusCoorY,_ShowInCircle_BusCoorIndex, _lat, _lng, _map, _circleradius);
                            }
                        }
                        else if(type == 0){//default
                        }
                    });     
    
                } //end function

                function closeInfoWindow() {
                    infoWindow.close();
                }

                function addMarker(map,markerOption,content)
                {
                    
                    var marker = new google.maps.Marker({position: markerOption,map:map});
                    _arrRouteOverlay.push(marker);
                    google.maps.event.addListener(marker, 'mouseover', function(){
                        setInfoWindow(map,marker,content);
                    });
                    google.maps.event.addListener(marker, 'mouseout', function(){
                        closeInfoWindow();
                    });   
                }

                function setInfoWindow(map,marker,content)
                {
                    infoWindow = new google.maps.InfoWindow({
                        content: content
                    });
                    infoWindow.open(map, marker);
                }
    
                function fnlookup(){
                    type = 1;
                    loadShowInCirclePoints();
                    DefaultU.switchType(1);
                    return false;
                }

                function fndefault(){
                    type = 0;
                    DefaultU.switchType(0);
                    return false;
                }
                function drawRoute(map){
                    var arrPoints = [];
                    var markerOption;
                    for(var j=0;j<_arrRouteOverlay.length;j++)
                    {
                        _arrRouteOverlay[j].setMap(null);
                    }
                    _arrRouteOverlay.length = 0;
                    for(var i=0;i<_BusStopByRouteID_BusCoorIndex;i++)
                    {
                        markerOption =  new google.maps.LatLng(_arrBusStopByRouteID_BusCoorX[i], _arrBusStopByRouteID_BusCoorY[i]);
                        addMarker(map,markerOption,_arrBusStopByRouteID_Name[i]);
                    }
                    for(var i=0;i<_Point_Index;i++)
                    {
                        arrPoints.push(new google.maps.LatLng(_arrPoint_BusCoorX[i], _arrPoint_BusCoorY[i]));
                    }
                    var busPath = new google.maps.Polyline({
                        path: arrPoints,
                        strokeColor: '#0000FF',
                        strokeOpacity: 0.9,
                        strokeWeight: 2
                    });
                    busPath.setMap(map);
                    _arrRouteOverlay.push(busPath);
                }

            ");
            sb.Append("</script>");

            // The whole block is returned as one string, which JScriptExec registers.
            return sb.ToString();
        }
    }
}
