/*
 * Carries one bus stop's ID, name, coordinates and status between layers. Each property simply
 * reads or writes its private field with no validation, so null names or IDs and any numeric
 * values pass through unchanged.
 */
using System.Web;

namespace BusMapProject.BUS.DataTransferObject
{
    public class BusStopDTO
    {
        #region Declaration
        private string strBusStopID;
        private string strBusStopName;
        /// <summary>
        /// Coordinates are float, which keeps about seven significant digits, fewer than the double
        /// values UpdateMapBL formats for the map.
        /// </summary>
        private float fBusStopCoorX;
        private float fBusStopCoorY;
        private int iBusStopStatus;
        #endregion

        #region Property
        public string BusStopID
        {
            get
            {
                return strBusStopID;
            }
            set
            {
                strBusStopID = value;
            }
        }

        public string BusStopName
        {
            get
            {
                return strBusStopName;
            }
            set
            {
                strBusStopName = value;
            }
        }
        public float BusStopCoorX
        {
            get
            {
                return fBusStopCoorX;
            }
            set
            {
                fBusStopCoorX = value;
            }
        }

        public float BusStopCoorY
        {
            get
            {
                return fBusStopCoorY;
            }
            set
            {
                fBusStopCoorY = value;
            }
        }
        public int BusStopStatus
        {
            get
            {
                return iBusStopStatus;
            }
            set
            {
                iBusStopStatus = value;
            }
        }
        #endregion


    }
}
