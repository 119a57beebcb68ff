/*
 * Reads bus stop data through four stored procedures that all follow one pattern: build a command
 * on a new connection, add typed parameters, and fill a DataTable with a SqlDataAdapter. On
 * success each method clears strMessageLog and returns the table, which may have no rows. Any
 * exception stores its message there and returns null, so callers test either the log or the
 * returned reference. No state is shared beyond the connection string.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public class BusStopDA
    {
        private static string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["BUS_demo"].ConnectionString;

        public static DataTable LoadAllBusStopDA(ref string strMessageLog)
        {
            DataTable dtResult = new DataTable();
            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWLISTBUSSTOP");
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;

            // Fill opens the closed connection itself and closes it again afterwards, so no
            // explicit Open or Close is needed.
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(dtResult);
                // Cleared on success so a caller that reuses the same variable does not see an
                // earlier error.
                strMessageLog ="";
            }
            catch (Exception e)
            {
                strMessageLog =  e.Message ;
                return null;
            }

            return dtResult;
        }

        public static DataTable LoadBusStopByRouteIDDA(ref string strMessageLog, string strBusRouteID)
        {
            DataTable dtResult = new DataTable();
            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWBUSSTOPONTHEROUTEBYID");
            cmd.Parameters.Add(new SqlParameter("@BR_ID", SqlDbType.Int)).Value = strBusRouteID;
            // Turn is always sent as true, so only that one value is ever requested.
            cmd.Parameters.Add(new SqlParameter("@Turn", SqlDbType.Bit)).Value = true;
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(dtResult);
                strMessageLog = "";
            }
            catch (Exception e)
            {
                strMessageLog = e.Message;
                return null;
            }

            return dtResult;
        }
        public static DataTable LoadBusStopDetailDA(ref string strMessageLog, string strBusStopID)
        {
            System.Data.DataTable dtResult = new System.Data.DataTable();
            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWBUSSTOPDETAILBYID");
            // With size 10, at most ten characters of the ID are sent to the procedure.
            cmd.Parameters.Add(new SqlParameter("@BS_ID", SqlDbType.NVarChar, 10)).Value = strBusStopID;
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(dtResult);
                strMessageLog = "";
            }
            catch (Exception e)
            {
                strMessageLog = e.Message;
                return null;
            }

            return dtResult;
        }

        public static DataTable LoadBusStopDetailByBuStopBegin_EndDA(ref string strMessageLog, string strBusStopID_Begin, string strBusStopID_End)
        {
            DataTable dtResult = new DataTable();
            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWDETAILatleastroute");
            // The begin and end IDs go in this order, each capped at ten characters like the
            // single-stop lookup.
            cmd.Parameters.Add(new SqlParameter("@BS_STARTED_ID", SqlDbType.NVarChar, 10)).Value = strBusStopID_Begin;
            cmd.Parameters.Add(new SqlParameter("@BS_END_ID", SqlDbType.NVarChar, 10)).Value = strBusStopID_End;
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(dtResult);
                strMessageLog = "";
            }
            catch (Exception e)
            {
                strMessageLog = e.Message;
                return null;
            }

            return dtResult;
        }
    }
}
