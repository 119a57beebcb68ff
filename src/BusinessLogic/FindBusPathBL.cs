/*
 * Builds the map points for the stored result that links two bus stops: the start stop, then each
 * point row of that result, then the end stop. The X and Y strings go into static lists, with a
 * count, and callers read them after the call returns. Each call clears them first, so they
 * describe only the latest search. The method locks on the class type, and a caller that copies
 * the lists while holding the same lock cannot have them cleared by another search mid-copy.
 */
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using BusMapProject.BUS.DataAccess;

namespace BusMapProject.BUS.BusinessLogic
{
    public class FindBusPathBL
    {
        /*
         * Find Bus Path
         */
        public static DataTable dtbViewPointInResult;
        // Chạy lần lượt từng tìm kiếm (khóa trên typeof(FindBusPathBL)), vì các danh sách điểm là static
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ViewBusPathByBusStopBL(ref string strMessageLog, string strBusStopID_Begin, string strBusStopID_End)
        {
            //tra ve ket qua dua tren ID tram dau, cuoi
            string strResult_ID = "";
            // Clearing here means every early exit below leaves both lists empty and the count at
            // 0.
            arrPointList_CoorX.Clear();
            arrPointList_CoorY.Clear();
            iPointList_Index = 0;
            DataTable xDataTable = ResultDA.ViewResultByBusStopDA(ref strMessageLog, strBusStopID_Begin, strBusStopID_End);
            if (xDataTable != null)
            {
                if (xDataTable.Rows.Count > 0)
                {
                    // Only the first column of the first matching row is used as the result ID;
                    // any further rows are ignored.
                    strResult_ID = xDataTable.Rows[0][0].ToString();
                    xDataTable = BusRouteDA.ViewPointInResultDA(ref strMessageLog, strResult_ID);
                    if(xDataTable != null)
                    {
                        DataTable dtbBusStopDetail = BusStopDA.LoadBusStopDetailDA(ref strMessageLog, strBusStopID_Begin);
                        if (dtbBusStopDetail == null || dtbBusStopDetail.Rows.Count == 0) return;
                        // Columns 2 and 3 of the stop detail row are read as X and Y, the same
                        // positions read from each path point row.
                        arrPointList_CoorX.Add(dtbBusStopDetail.Rows[0][2].ToString());
                        arrPointList_CoorY.Add(dtbBusStopDetail.Rows[0][3].ToString());
                        foreach (DataRow xDataRow in xDataTable.Rows)
                        {
                            arrPointList_CoorX.Add(xDataRow[2].ToString());
                            arrPointList_CoorY.Add(xDataRow[3].ToString());
                        }
                        dtbBusStopDetail = BusStopDA.LoadBusStopDetailDA(ref strMessageLog, strBusStopID_End);
                        if (dtbBusStopDetail == null || dtbBusStopDetail.Rows.Count == 0) { arrPointList_CoorX.Clear(); arrPointList_CoorY.Clear(); return; }
                        arrPointList_CoorX.Add(dtbBusStopDetail.Rows[0][2].ToString());
                        arrPointList_CoorY.Add(dtbBusStopDetail.Rows[0][3].ToString());
                        // This is set only after both ends are added, so it counts start, path
                        // points and end: a result with 3 point rows gives 5.
                        iPointList_Index = arrPointList_CoorX.Count;
                    }
                }
            }
        }

        public static ArrayList arrPointList_CoorX = new ArrayList();
        public static ArrayList arrPointList_CoorY =new ArrayList();
        public static int iPointList_Index = 0;
    }
}
