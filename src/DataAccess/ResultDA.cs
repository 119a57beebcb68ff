/*
 * Calls SQL Server stored procedures through ADO.NET. Each static method builds a command on a new
 * SqlConnection from the shared connection string, binds its parameters and fills a DataTable with
 * a SqlDataAdapter, which opens and closes the connection itself during Fill. Three methods report
 * failure through the ref strMessageLog plus a sentinel return of null or 0, while
 * CreateWalkingRouteDA returns the error text directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public class ResultDA
    {
        /// <summary>
        /// Read once from the configuration entry BUS_demo when the class is first used; if that
        /// entry is missing, the lookup throws and every method fails with a type initialization
        /// error.
        /// </summary>
        static string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["BUS_demo"].ConnectionString;
        
        //Xem danh sách trạm xe bus trong vùng bán kính r
        public static DataTable ViewBusStopInBoundaryDA(ref string strMessageLog, UpdateMapDTO umBusStopRadius)
        {
            DataTable tbResult = new DataTable();
            SqlConnection conn = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWBUSSTOPINBOUNDARY");
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            // The parameters are typed Float but the DTO supplies strings, so conversion happens
            // when Fill executes the command, and non-numeric text ends up in the catch below.
            cmd.Parameters.Add(new SqlParameter("@COORDINATE_X", SqlDbType.Float)).Value = umBusStopRadius.BusStopCoorX;
            cmd.Parameters.Add(new SqlParameter("@COORDINATE_Y", SqlDbType.Float)).Value = umBusStopRadius.BusStopCoorY;
            cmd.Parameters.Add(new SqlParameter("@RADIDUS", SqlDbType.Float)).Value = umBusStopRadius.Radius;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(tbResult);
            }
            catch (Exception ex)
            {
                strMessageLog = ex.Message;

                // Null, not an empty table, marks failure, so callers must test for null before
                // reading rows.
                return null;
            }
            return tbResult;
        }

        //Kiểm tra 2 trạm xe bus có trên cùng 1 lộ trình xe bus hay không
        public static int CheckBusStopInLineDA(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            DataTable tbResult = new DataTable();
            SqlConnection conn = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWLISTBUSROUTEBYLINEID");
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            // NVarChar with size 10 means longer IDs are cut to 10 characters before being sent.
            cmd.Parameters.Add(new SqlParameter("@BS_STARTED_ID", SqlDbType.NVarChar, 10)).Value = strBusStopID1;
            cmd.Parameters.Add(new SqlParameter("@BS_END_ID", SqlDbType.NVarChar, 10)).Value = strBusStopID2;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(tbResult);
            }
            catch (Exception ex)
            {
                strMessageLog = ex.Message;
                return 0;
            }
            // 0 means the query failed, 1 that the procedure returned no rows, and 2 that it
            // returned at least one; for example, a single matching row gives 2.
            if (tbResult.Rows.Count == 0)
            {
                return 1;
            }
            return 2;
        }

        //Tạo lộ trình ảo
        public static string CreateWalkingRouteDA(string BusStopID_Begin, string BusStopID_End, string strDistance, string strTimeTravel)
        {
            DataTable tbResult = new DataTable();
            // The try also covers command setup, but only SqlException is caught, so a distance or
            // time string that cannot convert to Float escapes to the caller.
            try
            {
                SqlConnection conn = new SqlConnection(strConn);
                SqlCommand cmd = new SqlCommand("SP_INSERTVITUALROUTE");
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@BS_STARTED_ID", SqlDbType.NVarChar, 10)).Value = BusStopID_Begin;
                cmd.Parameters.Add(new SqlParameter("@BS_END_ID", SqlDbType.NVarChar, 10)).Value = BusStopID_End;
                cmd.Parameters.Add(new SqlParameter("@DISTANCE", SqlDbType.Float)).Value = strDistance;
                cmd.Parameters.Add(new SqlParameter("@TIME", SqlDbType.Float)).Value = strTimeTravel;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill is used only to execute the insert procedure; any rows it returns are
                // discarded.
                da.Fill(tbResult);
                // An empty string signals success to the caller.
                return "";
            }
            catch (SqlException ex)
            {
                return ex.Message;
            }
        }

        //Xem kết quả tìm kiếm trạm xe bus
        public static DataTable ViewResultByBusStopDA(ref string strMessageLog, string strBusStopBegin, string strBusStopEnd)
        {
            DataTable tbResult = new DataTable();
            SqlConnection conn = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWATLEASTBS");
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@BS_STARTED_ID", SqlDbType.NVarChar, 10)).Value = strBusStopBegin;
            cmd.Parameters.Add(new SqlParameter("@BS_END_ID", SqlDbType.NVarChar, 10)).Value = strBusStopEnd;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(tbResult);
            }
            catch (Exception ex)
            {
                strMessageLog = ex.Message;
                // Same null-on-failure contract as ViewBusStopInBoundaryDA, with the message left
                // in strMessageLog.
                return null;
            }

            return tbResult;
        }
    }
}
