/*
 * Holds one candidate walking link as six strings: the begin and end stop IDs and each stop's X
 * and Y coordinates. UpdateMapBL creates these from "r"-formatted doubles and stores them in its
 * shared list. UpdateVirtualRouteUI writes the coordinates into map script and the IDs into the
 * Ajax callback, so each value ends up as text inside JavaScript. Every property is a plain get
 * and set over its field.
 */
namespace BusMapProject.BUS.BusinessLogic
{
    public class cVirtualRoute
    {
        #region Declaration
        private string strBusStop_Begin;
        private string strBusStop_End;
        /// <summary>
        /// The X value is passed as the first argument of google.maps.LatLng, which is latitude,
        /// and the Y value as longitude.
        /// </summary>
        private string strBusStop_Begin_CoorX;
        private string strBusStop_Begin_CoorY;
        private string strBusStop_End_CoorX;
        private string strBusStop_End_CoorY;
        #endregion

        #region property
        public string BusStop_Begin
        {
            get
            {
                return strBusStop_Begin;
            }
            set
            {
                strBusStop_Begin = value;
            }
        }
        public string BusStop_End
        {
            get
            {
                return strBusStop_End;
            }
            set
            {
                strBusStop_End = value;
            }
        }
        public string BusStop_Begin_CoorX
        {
            get
            {
                return strBusStop_Begin_CoorX;
            }
            set
            {
                strBusStop_Begin_CoorX = value;
            }
        }

        public string BusStop_Begin_CoorY
        {
            get
            {
                return strBusStop_Begin_CoorY;
            }
            set
            {
                strBusStop_Begin_CoorY = value;
            }
        }

        public string BusStop_End_CoorX
        {
            get
            {
                return strBusStop_End_CoorX;
            }
            set
            {
                strBusStop_End_CoorX = value;
            }
        }

        public string BusStop_End_CoorY
        {
            get
            {
                return strBusStop_End_CoorY;
            }
            set
            {
                strBusStop_End_CoorY = value;
            }
        }
        #endregion
        /// <summary>
        /// Argument order is begin ID, end ID, begin X, begin Y, end X, end Y. UpdateMapBL passes
        /// the dr1 values as the begin stop and the dr2 values as the end stop.
        /// </summary>
        public cVirtualRoute(string _strBusStop_Begin,string _strBusStop_End, string _strBusStop_Begin_CoorX,string _strBusStop_Begin_CoorY,string _strBusStop_End_CoorX,string _strBusStop_End_CoorY)
        {
            strBusStop_Begin = _strBusStop_Begin;
            strBusStop_End = _strBusStop_End;
            strBusStop_Begin_CoorX = _strBusStop_Begin_CoorX;
            strBusStop_Begin_CoorY = _strBusStop_Begin_CoorY;
            strBusStop_End_CoorX = _strBusStop_End_CoorX;
            strBusStop_End_CoorY = _strBusStop_End_CoorY;
        }
    }
}
