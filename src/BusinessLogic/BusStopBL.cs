using System;
using BusMapProject.BUS.DataAccess;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;

namespace BusMapProject.BUS.BusinessLogic
{
    public class BusStopBL
    {
        public static int iAllBusStopIndex = 0;
        public static ArrayList arrAllBusStopCoorX = new ArrayList();
        public static ArrayList arrAllBusStopCoorY = new ArrayList();

        public static int iBusStopByRouteIndex = 0;
        /// <summary>
        /// These three lists are parallel: entry i of CoorX, CoorY and Name describes the same
        /// stop. Both route loaders refill them, so the most recent call replaces the other's
        /// results for every caller. The loaders run one at a time (locked on typeof(BusStopBL));
        /// a caller that reads the lists after a load takes the same lock around both.
        /// </summary>
        public static ArrayList arrBusStopByRouteCoorX = new ArrayList();
        public static ArrayList arrBusStopByRouteCoorY = new ArrayList();
        public static ArrayList arrBusStopByRouteName = new ArrayList();

        public static String strThongTinDuongDi = "";

        private static DataTable dtbAllBusStop;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void LoadAllBusStopBL(ref String strMessageLog)
        {
            arrAllBusStopCoorX.Clear();
            arrAllBusStopCoorY.Clear();
            iAllBusStopIndex = 0;
            dtbAllBusStop = BusStopDA.LoadAllBusStopDA(ref strMessageLog);
            // On failure the table is null, the lists stay empty and strMessageLog holds the reason.
            if (dtbAllBusStop != null)
            {
                foreach (DataRow drw in dtbAllBusStop.Rows)
                {
                    // Columns 2 and 3 hold this query's coordinates, kept as strings.
                    arrAllBusStopCoorX.Add(drw[2].ToString());
                    arrAllBusStopCoorY.Add(drw[3].ToString());
                }
            }
            // After loading, the index equals the number of stops.
            iAllBusStopIndex = arrAllBusStopCoorX.Count;
        }

        /// <summary>
        /// Returns the table from the last LoadAllBusStopBL call, or null if it has never run or
        /// its query failed.
        /// </summary>
        public static DataTable loadBusStopListBL()
        {
            return dtbAllBusStop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void LoadBusStopByRouteIDBL(ref String strMessageLog, String strBusRouteID)
        {
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            iBusStopByRouteIndex = 0;
            strThongTinDuongDi = "";
            DataTable dtbBusStop = BusStopDA.LoadBusStopByRouteIDDA(ref strMessageLog, strBusRouteID);
            // On a null or empty table the lists stay empty and the index stays 0.
            if (dtbBusStop != null)
            {
                if (dtbBusStop.Rows.Count > 0)
                {
                    foreach (DataRow drw in dtbBusStop.Rows)
                    {
                        arrBusStopByRouteCoorX.Add(drw[3].ToString());
                        arrBusStopByRouteCoorY.Add(drw[4].ToString());
                        // Columns here: 0 name, 1 location, 3 and 4 coordinates. Each stop adds
                        // one line ending in a break.
                        strThongTinDuongDi = strThongTinDuongDi + "- Bến xe " + drw[0] + " ở " + drw[1] + "<br>";
                        arrBusStopByRouteName.Add("<b>" + drw[0].ToString() + "</b><br>" + drw[1].ToString());
                    }
                    iBusStopByRouteIndex = arrBusStopByRouteCoorX.Count;
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void LoadBusStopByBusStopBegin_EndBL(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            iBusStopByRouteIndex = 0;
            strThongTinDuongDi = "";
            DataTable dtbBusStop = BusStopDA.LoadBusStopDetailByBuStopBegin_EndDA(ref strMessageLog, strBusStopBegin, strBusStopEnd);
            if (dtbBusStop != null)
            {
                foreach (DataRow drw in dtbBusStop.Rows)
                {
                    arrBusStopByRouteCoorX.Add(drw[3].ToString());
                    arrBusStopByRouteCoorY.Add(drw[4].ToString());
                    strThongTinDuongDi = strThongTinDuongDi + "- Bến xe " + drw[0] + " ở " + drw[1] + "<br>";
                    arrBusStopByRouteName.Add("<b>" + drw[0].ToString() + "</b><br>" + drw[1].ToString());
                }
            }
            iBusStopByRouteIndex = arrBusStopByRouteCoorX.Count;
        }
    }
}
