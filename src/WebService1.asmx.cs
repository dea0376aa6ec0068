/*
 * Exposes SOAP web methods that read and update rows of an attendance table in a local SQL Server
 * database through Windows-authenticated connections. Read methods fill and return a DataTable of
 * one user's rows; write methods update every row matching a date string. Each method opens its
 * own connection per call, with no shared state, so calls can come in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Security.Cryptography;


namespace WebApplication24
{
    /// <summary>
    /// Summary description for WebService1
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService1 : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public string getname()
        {
            return "alex";
        }

        [WebMethod]
        public DataTable getalldata(String username)
        {
            // The table needs a name for the DataTable to be XML-serialized as a web method
            // result.
            DataTable userTable = new DataTable("AttendanceTbl");
            String connetionString = "Data Source=.;Initial Catalog=Annikdb;Integrated Security=True";
            SqlConnection cnn = new SqlConnection(connetionString);
            SqlDataAdapter adapter = new SqlDataAdapter("select * from AttendanceTbl where Username = @Username", cnn);
            // A null value would leave the parameter unsupplied and make the query fail, so null
            // is sent as an empty string, which matches no user unless one is stored empty.
            adapter.SelectCommand.Parameters.AddWithValue("@Username", username ?? "");
            // Fill opens the closed connection itself and closes it again afterwards.
            adapter.Fill(userTable);
            return userTable;
        }




        [WebMethod]
        public DataTable getallreqofEmployee(String username)
        {
            // Runs the same query as getalldata, so both return the same rows for a given user.
            DataTable userTable = new DataTable("AttendanceTbl");
            String connetionString = "Data Source=.;Initial Catalog=Annikdb;Integrated Security=True";
            SqlConnection cnn = new SqlConnection(connetionString);
            SqlDataAdapter adapter = new SqlDataAdapter("select * from AttendanceTbl where Username = @Username", cnn);
            adapter.SelectCommand.Parameters.AddWithValue("@Username", username ?? "");
            adapter.Fill(userTable);
            return userTable;
        }

        [WebMethod]

        public void givestatusbymager(String s, String date)
        {
            // The comparison is exact and case-sensitive: "approve" or any other value returns
            // without touching the database.
            if (s == "Approve") {

                string connetionString = "Data Source=.;Initial Catalog=Annikdb;Integrated Security=True";
                SqlConnection cnn = new SqlConnection(connetionString);
                // The filter is on Date alone, so every user's row for that date is set to Approve
                // and present.
                string sqlString = "update AttendanceTbl set statuss = @Status , Attendance = @Attendance where Date = @Date";
                SqlCommand cmd = new SqlCommand(sqlString, cnn);
                cmd.Parameters.AddWithValue("@Status", "Approve");
                cmd.Parameters.AddWithValue("@Attendance", "present");
                cmd.Parameters.AddWithValue("@Date", date.ToString());
                // Opening before the try means a failed open throws straight to the caller, while
                // the finally still closes the connection if the update throws.
                cnn.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        [WebMethod]

        public void GetAllreqforleavebymanager(String s, String date, String reqtype, string ManagerName )
        {
                string connetionString = "Data Source=.;Initial Catalog=Annikdb;Integrated Security=True";
                SqlConnection cnn = new SqlConnection(connetionString);
                // As with the approval update, all rows sharing the date receive the same Findreq
                // and ReqType.
                string sqlString = "update AttendanceTbl set Findreq = @Findreq , ReqType = @ReqType where Date = @Date";
                SqlCommand cmd = new SqlCommand(sqlString, cnn);
                // A null s, reqtype or date throws here, before any connection is opened.
                cmd.Parameters.AddWithValue("@Findreq", s.ToString());
                cmd.Parameters.AddWithValue("@ReqType", reqtype.ToString());
                cmd.Parameters.AddWithValue("@Date", date.ToString());
                cnn.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cnn.Close();
                }
        }

        [WebMethod]

        public DataTable GetAllEmployeereq(String username)
        {
            // Same per-user query as getalldata, so it returns the same rows.
            DataTable userTable = new DataTable("AttendanceTbl");
            String connetionString = "Data Source=.;Initial Catalog=Annikdb;Integrated Security=True";
            SqlConnection cnn = new SqlConnection(connetionString);
            SqlDataAdapter adapter = new SqlDataAdapter("select * from AttendanceTbl where Username = @Username", cnn);
            adapter.SelectCommand.Parameters.AddWithValue("@Username", username ?? "");
            adapter.Fill(userTable);
            return userTable;
        }

    }






    }
