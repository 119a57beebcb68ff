/*
 * Finds, for each bus stop row, the nearby stops that qualify for a walking link and collects them
 * as cVirtualRoute entries. UpdateVirtualRouteBL asks the data layer for stops inside a boundary
 * around one stop, checks each pair, and appends matches to the static arrVirtualRoute, which the
 * page clears before a run and reads after it. The other methods pass their arguments straight to
 * ResultDA.
 */
using System;
using System.Web;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using System.Data;
using System.Collections;

namespace BusMapProject.BUS.BusinessLogic
{
    public class UpdateMapBL
    {
        /// <summary>
        /// Shared by every request; entries pile up across calls until a caller clears the list.
        /// </summary>
        public static ArrayList arrVirtualRoute = new ArrayList();
        const string Radius = "0.005";
        public static DataTable ViewBusStopInBoundaryBL(ref string strMessageLog, UpdateMapDTO umBusStopRadius)
        {
            return ResultDA.ViewBusStopInBoundaryDA(ref strMessageLog, umBusStopRadius);
        }

        public static int CheckBusStopInLineBL(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            return ResultDA.CheckBusStopInLineDA(ref strMessageLog, strBusStopID1, strBusStopID2);
        }




        public static void CreateWalkingRouteBL(string BusStopID_Begin, string BusStopID_End, string strDistance, string strTimeTravel)
        {
            ResultDA.CreateWalkingRouteDA(BusStopID_Begin, BusStopID_End,strDistance,strTimeTravel);
        }


        /// <summary>
        /// Expects dr1 to have the stop ID in column 0 and its coordinates in columns 2 and 3. Both
        /// data calls receive strMessageLog2 by reference.
        /// </summary>
        public static void UpdateVirtualRouteBL(ref string strMessageLog2, DataRow dr1)
        {      
                UpdateMapDTO umBusStopRadius = new UpdateMapDTO();
                // Format "r" gives text that parses back to the same double. For example, 10.5
                // becomes "10.5".
                umBusStopRadius.BusStopCoorX = Convert.ToDouble(dr1[2]).ToString("r");
                umBusStopRadius.BusStopCoorY = Convert.ToDouble(dr1[3]).ToString("r");
                umBusStopRadius.Radius = Radius; //bán kính hình vuông 0.01 là 1km
                DataTable dtBusStopInBoundary = ViewBusStopInBoundaryBL(ref strMessageLog2, umBusStopRadius);

                int IsInLine;
                foreach (DataRow dr2 in dtBusStopInBoundary.Rows)
                {
                    
                    //Tra ve = 1  hai ben se co Virtual Route. Tra ve = 0 hai ben ko co virtual route
                    IsInLine = CheckBusStopInLineBL(ref strMessageLog2, dr1[0].ToString(), dr2[0].ToString());

                    // Any result other than 1 adds nothing for this pair.
                    if (IsInLine == 1)
                    {
                        arrVirtualRoute.Add(new cVirtualRoute(dr1[0].ToString(),dr2[0].ToString(),Convert.ToDouble(dr1[2]).ToString("r"),Convert.ToDouble(dr1[3]).ToString("r"),Convert.ToDouble(dr2[2]).ToString("r"),Convert.ToDouble(dr2[3]).ToString("r")));
                    }
                }
           
        }
    }
}
