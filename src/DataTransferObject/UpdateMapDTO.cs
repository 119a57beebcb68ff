/*
 * Holds a point's X and Y coordinates and a radius as strings; ViewBusStopInBoundaryDA binds them
 * to Float procedure parameters, so they must be numeric text.
 */
namespace BusMapProject.BUS.DataTransferObject
{
    public class UpdateMapDTO
    {
        private string strBusStopCoorX;

        public string BusStopCoorX
        {
            get { return strBusStopCoorX; }
            set { strBusStopCoorX = value; }
        }

        private string strBusStopCoorY;

        public string BusStopCoorY
        {
            get { return strBusStopCoorY; }
            set { strBusStopCoorY = value; }
        }

        private string strRadius;

        public string Radius
        {
            get { return strRadius; }
            set { strRadius = value; }
        }
    }
}
