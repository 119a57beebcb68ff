/*
 * Admin page that computes walking links between bus stops and sends their distances and times
 * back to the server. Page_Load loads the stop list, fills UpdateMapBL.arrVirtualRoute under a
 * lock, and hands the list to AddingVirtualRoute, which writes a script containing a map and a
 * calSimulatedRoute function. When that function runs in the browser, it asks the Google Maps
 * directions service for a walking route for each pair. Each successful reply calls
 * GetDistanceAndTimeTravel through the Ajax proxy, which stores the result via UpdateMapBL.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Ajax;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class UpdateVirtualRouteUI : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the page type with the Ajax library so that the script's
            // UpdateVirtualRouteUI.GetDistanceAndTimeTravel call can reach the server method.
            Ajax.Utility.RegisterTypeForAjax(typeof(UpdateVirtualRouteUI));
            string strMessageLog = "", strMessageLog2 = "";
            BusStopBL.LoadAllBusStopBL(ref strMessageLog);
            if (strMessageLog != "")
            {
                //xuất hiện lỗi
                ClientScript.RegisterClientScriptBlock(this.GetType(), "UpdateMap", "<script>alert('" + HttpUtility.JavaScriptStringEncode(strMessageLog) + "');</script>");
            }
            //load thanh công danh sách bến xe
            else
            {
                DataTable dtBusStop = BusStopBL.loadBusStopListBL();

                // arrVirtualRoute là static: mỗi lần chỉ một trang làm rỗng, điền và đọc nó
                lock (UpdateMapBL.arrVirtualRoute)
                {
                    // Emptied first so that pairs from earlier requests are not emitted again.
                    UpdateMapBL.arrVirtualRoute.Clear();
                    //lấy ra các bến xe và tính các tuyến đi bộ virtual route bội radius cho trước
                    foreach (DataRow dr1 in dtBusStop.Rows)
                    {
                        UpdateMapBL.UpdateVirtualRouteBL(ref strMessageLog2, dr1);
                    }

                    // The script is built inside the lock, so the list read here is the one this
                    // request just filled.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "UpdateMap", AddingVirtualRoute(UpdateMapBL.arrVirtualRoute));
                }
                // lỗi khi tính virtual route: báo lỗi, các tuyến tìm được vẫn được cập nhật
                if (strMessageLog2 != "")
                {
                    // Uses a key separate from "UpdateMap" because a block registered twice with
                    // the same type and key is kept only once, which would drop this alert after
                    // the route script.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "UpdateMapError", "<script>alert('" + HttpUtility.JavaScriptStringEncode(strMessageLog2) + "');</script>");
                }
            }
        }

        public string AddingVirtualRoute(ArrayList _arrVirtualRoute)
        {
            StringBuilder strbuild = new StringBuilder();

            strbuild.Append("<script>");
            // The template opens calSimulatedRoute without closing it; the per-route code appended
            // below and the final Append complete its body.
            strbuild.Append(@"
                    var centerLatitude = 10.779622500015304;
                    var centerLongitude = 106.68488502502441;
                    var startZoom = 13;
                    var _map;

                    function initialize() {
                        //Create a Map
                       
                        var myOptions = 
                        {
                            zoom: startZoom,
                            center: new google.maps.LatLng(centerLatitude, centerLongitude),
                            mapTypeId: google.maps.MapTypeId.ROADMAP,
                            streetViewControl: false,
                            styles: 
                            [
                                {
                                    featureType: 'transit',
                                    stylers: 
                                    [
                                        { visibility: 'off' }
                                    ]
                                }
                            ]
                        };
                        _map = new google.maps.Map(document.getElementById('mapDiv'), myOptions);
                        
                       
                    }
                    google.maps.event.addDomListener(window, 'load', initialize);  
                    var directionsService = new google.maps.DirectionsService();
                    var directionsDisplay = new google.maps.DirectionsRenderer();
                    
                    function calSimulatedRoute()
                    {
                        directionsDisplay.setMap(_map);
                        var org = [];
		                var des = [];
		                var busstop1 = [];
		                var busstop2 = [];
                ");            
            // Index of each pair's slot in the org and des arrays.
            int i = 0;
            foreach (cVirtualRoute x in _arrVirtualRoute)
            {
                // Each reply is asynchronous and may arrive in any order, so the stop IDs are
                // written into the callback as literals rather than read from i. Distance arrives
                // in metres and duration in seconds; for example, 1250 and 900 become 1.25 km and
                // 15 minutes. Reassigning request on the next iteration leaves the object already
                // passed to route untouched.
                strbuild.Append(@"
                        org["+i+@"]= new google.maps.LatLng("+x.BusStop_Begin_CoorX+@","+x.BusStop_Begin_CoorY+@");
                        des["+i+ @"] = new google.maps.LatLng(" + x.BusStop_End_CoorX + "," + x.BusStop_End_CoorY+ @");
                        request = {
                            origin: org["+i+ @"],
                            destination: des[" + i + @"],
                            travelMode: google.maps.DirectionsTravelMode.WALKING
                        };

                        directionsService.route(request, function (response, status) {
                            if (status == google.maps.DirectionsStatus.OK) {
                                
                                //alert(response.routes[0].legs[0].distance.value/1000 + ' km & ' + response.routes[0].legs[0].duration.value/60 + ' minutes');
                                var distance = response.routes[0].legs[0].distance.value/1000;
                                var time = response.routes[0].legs[0].duration.value/60;
                                
                                UpdateVirtualRouteUI.GetDistanceAndTimeTravel('"+x.BusStop_Begin+@"','"+x.BusStop_End+@"',distance,time);
                            }
                        });
                ");
                i++;
            }
            // Ends calSimulatedRoute. The alert fires as soon as all requests are issued, before
            // their replies arrive. With an empty list, only the setup lines and this alert run.
            strbuild.Append("alert('Update Successful');return false;}");
            strbuild.Append("</script>");
            return strbuild.ToString();

        }

        /// <summary>
        /// Marks the method for the Ajax library's browser proxy. The values arrive as strings in
        /// kilometres and minutes and are passed on unchanged.
        /// </summary>
        [AjaxMethod]
        public static void GetDistanceAndTimeTravel(string BusStopID_Begin, string BusStopID_End, string strDistance, string strTimeTravel)
        {
            UpdateMapBL.CreateWalkingRouteBL(BusStopID_Begin, BusStopID_End, strDistance, strTimeTravel);
        }
    }
}
