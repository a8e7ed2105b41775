/*
 * Lets a user look up a patient's outdoor bills and cancellation requests, with every query
 * limited to the hospital id held in Session["hid"]. The search button first checks that the typed
 * pid has a patientoutd row whose status is not 2. It then hands the pid through the pid field to
 * grid_populate, which joins those rows with doctorfees to fill the bill grid. The cancellation
 * button builds a filter from up to three optional text boxes, queries cancel_booking, and falls
 * back to cancel_booking_backup when nothing matches there. Two table rows on the page are toggled
 * so the handlers show either the bill section or the cancellation section.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class view_cancellation_details : System.Web.UI.Page
{
    /// <summary>
    /// Carries the searched pid from btn_search_Click into grid_populate within the same request.
    /// As an instance field it starts empty on each postback, so grid_populate must only be called
    /// after it is set.
    /// </summary>
    string pid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both result sections and the error label start hidden on first load; later postbacks
        // keep whatever the handlers set.
        if (!IsPostBack)
        {
            tr_bill_details.Visible = false;
            tr_cancellation_details.Visible = false;
            lblerror.Visible = false;
        }
    }
    protected void btn_search_Click(object sender, ImageClickEventArgs e)
    {
        tr_cancellation_details.Visible = false;
        // Every query here is filtered by this hospital id; without it the user is sent to
        // Home.aspx.
        if (Session["hid"] != null)
        {
            lblerror.Visible = false;
            lblerror.Text = "";
            string connstr = common.connect();
            SqlConnection objConn = new SqlConnection(connstr);
            try
            {
                objConn.Open();
                SqlDataAdapter objDa = new SqlDataAdapter();
                DataSet ds = new DataSet();
                // Session["hid"] goes through Convert.ToInt32, so a non-numeric value throws and
                // its message lands in the error label via the catch. The pid is passed as a
                // parameter.
                string st = "select * from patientoutd where pid=@pid and hid=" + Convert.ToInt32(Session["hid"].ToString()) + " and status<>2";
                SqlCommand objCmd = new SqlCommand(st, objConn);
                objCmd.CommandType = CommandType.Text;
                objCmd.Parameters.AddWithValue("@pid", txt_pid.Text);
                objDa.SelectCommand = objCmd;
                objDa.Fill(ds);
                // This query only checks that a row exists; its rows are discarded, and
                // grid_populate reloads them joined with doctor names.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    pid = txt_pid.Text;
                    grid_populate();
                }
                else
                {
                    tr_bill_details.Visible = false;
                    lblerror.Visible = true;
                    lblerror.Text = "No record found";
                }
            }
            catch (Exception ex)
            {
                lblerror.Visible = true;
                lblerror.Text = ex.Message;
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed even when Fill
                // throws.
                objConn.Close();
            }
        }
        else Response.Redirect("Home.aspx");
    }
    /// <summary>
    /// Fills dg_outdoor with the patient's patientoutd rows joined to doctorfees on odid, both
    /// sides limited to the same hid, leaving out rows of status 2. It reads the pid field, so
    /// btn_search_Click must set it first.
    /// </summary>
    private void grid_populate()
    {

        if (Session["hid"] != null)
        {
            lblerror.Visible = false;
            lblerror.Text = "";
            string connstr = common.connect();
            SqlConnection objConn = new SqlConnection(connstr);

            try
            {
                objConn.Open();
                SqlDataAdapter objDa = new SqlDataAdapter();
                DataSet ds = new DataSet();
                // Shown before querying; the no-rows branch hides it again, while an exception
                // leaves it visible beside the error text.
                tr_bill_details.Visible = true;
                string st = "select p.*,d.docname from patientoutd p,doctorfees d where p.hid=" + Convert.ToInt32(Session["hid"].ToString()) + " and d.hid=" + Convert.ToInt32(Session["hid"].ToString()) + " and d.odid=p.odid and p.pid=@pid and p.status<>2";
                SqlCommand objCmd = new SqlCommand(st, objConn);
                objCmd.Parameters.AddWithValue("@pid", pid);
                objDa.SelectCommand = objCmd;
                objDa.Fill(ds);
                // A pid can pass the existence check in btn_search_Click yet return nothing here
                // when none of its odid values has a doctorfees row for this hid, which gives the
                // No Bill(s) Found message.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dg_outdoor.DataSource = ds;
                    dg_outdoor.DataBind();
                }
                else
                {
                    tr_bill_details.Visible = false;
                    lblerror.Visible = true;
                    lblerror.Text = "No Bill(s) Found";
                }
            }
            catch (Exception ex)
            {
                lblerror.Visible = true;
                lblerror.Text = ex.Message;
            }
            finally
            {
                objConn.Close();
            }

        }
        else Response.Redirect("Home.aspx");
    }
    /// <summary>
    /// Looks up cancellation requests by any mix of cancel id, pid and bill number, with each
    /// non-empty box adding one AND condition.
    /// </summary>
    protected void btn_view_cancellation_Click(object sender, ImageClickEventArgs e)
    {
        tr_bill_details.Visible = false;
        tr_cancellation_details.Visible = true;
        // Without a hid nothing is queried and, unlike the search, no redirect happens.
        if (Session["hid"] != null)
        {

            // With all three boxes empty, the section is hidden again, a JavaScript alert is
            // registered to run when the page loads, and no query is made.
            if (txt_can_id.Text == "" && txt_can_pid.Text == "" && txt_can_billno.Text == "")
            {
                tr_cancellation_details.Visible = false;
                lblerror.Visible = false;
                string strscript = "<script language=javascript>alert('Please Provide Atleast One Secification.');</script>";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "GrtAlert", strscript);
                return;
            }

            lblcancel_msg.Text = "";
            dl_cancel_details.Controls.Clear();

            string connstr = common.connect();
            SqlConnection conn = new SqlConnection(connstr);
            try
            {
                conn.Open();
                // refund_amount is cast to text so that a missing amount can show as a fixed
                // phrase in the same column. cancel_status becomes coloured HTML, and any value
                // other than '2' shows as Pending.
                string str = "select cancel_id,billno,pid,book_date,cause_payment,original_amount,cancel_applydate,(case when cast(refund_amount as varchar) is null then 'No Information Found' else cast(refund_amount as varchar) end) as refund_amount,(case when cancel_status <> '2' then '<font color=red>Pending</font>' else '<font color=green>Approved</font>' end) as cancel_status  from cancel_booking where hid=" + Convert.ToInt32(Session["hid"].ToString());
                // For example, a filled pid and bill number with an empty cancel id append " and
                // pid=@pid and billno=@billno".
                if (txt_can_id.Text != "")
                {
                    str = str + " and cancel_id=@cancel_id";
                }
                if (txt_can_pid.Text != "")
                {
                    str = str + " and pid=@pid";
                }
                if (txt_can_billno.Text != "")
                {
                    str = str + " and billno=@billno";
                }
                SqlDataAdapter daN = new SqlDataAdapter(str, conn);
                // All three parameters are always added; the query uses only those named in the
                // conditions appended above.
                daN.SelectCommand.Parameters.AddWithValue("@cancel_id", txt_can_id.Text);
                daN.SelectCommand.Parameters.AddWithValue("@pid", txt_can_pid.Text);
                daN.SelectCommand.Parameters.AddWithValue("@billno", txt_can_billno.Text);
                DataSet dsN = new DataSet();
                daN.Fill(dsN);

                // Only a single matching row is bound to dl_cancel_details. Two or more matches
                // show this message instead, and the backup table is not searched.
                if (dsN.Tables[0].Rows.Count > 1)
                {
                    lblcancel_msg.Text = "Sorry!!!No information found.";

                }
                else if (dsN.Tables[0].Rows.Count > 0)
                {
                    dl_cancel_details.DataSource = dsN;
                    dl_cancel_details.DataBind();

                }
                else
                {
                    // Reached only when cancel_booking has no match; the same columns and filters
                    // are then run against cancel_booking_backup.
                    str = "select cancel_id,billno,pid,book_date,cause_payment,original_amount,cancel_applydate,(case when cast(refund_amount as varchar) is null then 'No Information Found' else cast(refund_amount as varchar) end) as refund_amount,(case when cancel_status <> '2' then '<font color=red>Pending</font>' else '<font color=green>Approved</font>' end) as cancel_status  from cancel_booking_backup where hid=" + Convert.ToInt32(Session["hid"].ToString());
                    if (txt_can_id.Text != "")
                    {
                        str = str + " and cancel_id=@cancel_id";
                    }
                    if (txt_can_pid.Text != "")
                    {
                        str = str + " and pid=@pid";
                    }
                    if (txt_can_billno.Text != "")
                    {
                        str = str + " and billno=@billno";
                    }
                    daN = new SqlDataAdapter(str, conn);
                    daN.SelectCommand.Parameters.AddWithValue("@cancel_id", txt_can_id.Text);
                    daN.SelectCommand.Parameters.AddWithValue("@pid", txt_can_pid.Text);
                    daN.SelectCommand.Parameters.AddWithValue("@billno", txt_can_billno.Text);
                    dsN = new DataSet();
                    daN.Fill(dsN);
                    // Same outcome rules as for the first table; zero rows here means neither
                    // table holds a matching request.
                    if (dsN.Tables[0].Rows.Count > 1)
                    {
                        lblcancel_msg.Text = "Sorry!!!No information found.";

                    }
                    else if (dsN.Tables[0].Rows.Count > 0)
                    {
                        dl_cancel_details.DataSource = dsN;
                        dl_cancel_details.DataBind();

                    }
                    else
                    {
                        lblcancel_msg.Text = "No cancellation request found.";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including a non-numeric hid, appear in lblcancel_msg rather than in
                // lblerror.
                lblcancel_msg.Text = ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

    }

}
