/*
 * Runs SP_VIEWPOINTINRESULT for one result ID and fills a DataTable through a SqlDataAdapter. On
 * failure the exception message goes to strMessageLog and null is returned. On success
 * strMessageLog keeps its incoming value.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public class BusRouteDA
    {
        /// <summary>
        /// Read once, when the class is first used; a missing BUS_demo entry makes that first use
        /// throw.
        /// </summary>
        private static string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["BUS_demo"].ConnectionString;
        //Ham Load lo trinh cua ket qua tra ve
        public static DataTable ViewPointInResultDA(ref string strMessageLog, string strResultID)
        {
            DataTable dtResult = new DataTable();
            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand("SP_VIEWPOINTINRESULT");
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;
            // The string is converted to int when the command runs, so a non-numeric ID fails
            // inside Fill and takes the null path.
            cmd.Parameters.Add(new SqlParameter("@RE_ID", SqlDbType.Int)).Value = strResultID;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                da.Fill(dtResult);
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
