using System;

// Stand-in for the hospital's entry page: keeps the hospital id that view_cancellation_details reads.
public partial class Home : System.Web.UI.Page
{
    protected void btn_go_Click(object sender, EventArgs e)
    {
        Session["hid"] = txt_hid.Text;
        Response.Redirect("view_cancellation_details.aspx");
    }
}
