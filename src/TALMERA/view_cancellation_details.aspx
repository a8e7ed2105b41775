<%@ Page Language="C#" AutoEventWireup="true" CodeFile="view_cancellation_details.aspx.cs" Inherits="view_cancellation_details" %>

<%@ Register Src="header_visitor.ascx" TagName="header_visitor" TagPrefix="uc2" %>
<%@ Register Src="sidemenu_outside1.ascx" TagName="sidemenu_outside1" TagPrefix="uc3" %>
<%@ Register Src="sidemenu_view_reports.ascx" TagName="sidemenu_view_reports" TagPrefix="uc4" %>
<%@ Register Src="sidemenu_patientreport.ascx" TagName="sidemenu_patientreport" TagPrefix="uc5" %>
<%@ Register Src="Footer.ascx" TagName="footer_ascx" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Cancellation Details</title>
    <script type="text/javascript" src="Jsscript/ajax.js" language="javascript"></script>
    <link href="style/corporatestyle.css" type="text/css" rel="stylesheet" />
    <link href="style/corporatestylefriend.css" type="text/css" rel="stylesheet" />
    <link href="style/style.css" type="text/css" rel="StyleSheet" />
    <link href="style/style1.css" type="text/css" rel="StyleSheet" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />

<SCRIPT type=text/javascript 
src="style/modal_com.js"></SCRIPT>

<SCRIPT type=text/javascript src="style/dhtmlwindow.js"></SCRIPT>

    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div style="text-align: center">
            <uc2:header_visitor ID="Header_visitor1" runat="server" />
            <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                <tr>
                    <td align="center" style="width: 30%">
                        <uc3:sidemenu_outside1 id="Sidemenu_outside1_1" runat="server" />
            <TABLE cellSpacing="0" cellPadding="0" border="0">
                <TR>
                    <TD vAlign="top" align="left" background="Main_Img/rightgrnbgn.gif">
                        <IMG height="14" alt="" 
src="Main_Img/cornor-rgt-red.gif" 
width="14"></TD>
                </TR>
                <TR>
                    <TD><uc4:sidemenu_view_reports id="Sidemenu_view_reports1" runat="server" /></TD>
                </TR>
                <TR>
                    <TD align="center">
                                                    <TABLE id="Table4" 
style="padding-right: 7px; padding-left: 7px; padding-bottom: 7px; width: 291px; padding-top: 7px; background-color: white"
                                                        cellSpacing="0" cellPadding="0" width="209" border="0">
                                                        <TR>
                                                            <TD vAlign="middle" align="left" background="Main_Img/backgrnd-blue.gif" 
                                                                style="height: 20px">
                                                                <FONT 
size="2"> <FONT 
class="m_title_red style1">By PID</FONT></FONT></TD>
                                                        </TR>
                                                        <TR>
                                                            <TD vAlign="middle" align="center">
                                                                
                                                                <TABLE class="style10">
                                                                    <TR>
                                                                        <TD class="style11">
                                                            <asp:TextBox id="txt_pid" runat="server" CssClass="Form_fields"></asp:TextBox>
                                                                        </TD>                                                                        
                                                                        <TD  class="style12">
                                                                            <asp:ImageButton id="btn_search" onclick="btn_search_Click" 
                                                                OnClientClick="return chk();" runat="server" 
                                                                ImageUrl="~/Button/input-icon.gif"></asp:ImageButton>
                                                                        </TD>
                                                                    </TR>
                                                                </TABLE>
                                                                <FONT size="2"></FONT>
                                                            </TD>
                                                        </TR>
                                                        <TR>
                                                            <TD align="left" background="Main_Img/backgrnd-blue.gif" height="20" 
                                                                width="209">
                                                                <FONT 
size="2"> <FONT 
class="m_title_red style1">By Date</FONT></FONT></TD>
                                                        </TR>
                                                        <TR>
                                                            <TD align="center" style="width: 20%"><FONT face="Verdana" color="#000080" size="2">
                                                            <table style="width: 100%;">
                                                            <tr>
                                                            <td style="width: 32%; text-align: left;">
                                                                <asp:TextBox ID="txt_can_id" runat="server" CssClass="Form_fields" 
                                                                    Width="90px"></asp:TextBox></td>
                                                            <td style="text-align: left; " align="center" >
                                                                    </td>
                                                        </tr>    
                                                        <tr>
                                                        <td style="width: 32%; height:25px; text-align: left;">
                                                                <asp:TextBox ID="txt_can_pid" runat="server" CssClass="Form_fields" 
                                                                    ToolTip="You can also search without providing date." Width="100px"></asp:TextBox>
                                                                </td>
                                                                <TD align="center" style="text-align: left; ">
                                                                    </td>
                                                        </tr>                                                  
                                                         <tr>
                                                         <td style="width: 32%; text-align: left;">
                                                        <asp:TextBox ID="txt_can_billno" runat="server" CssClass="Form_fields" 
                                                                    Width="100px"></asp:TextBox>
                                                        </td>
                                                         </tr>                                                  
                                                         <tr>
                                                         <td colspan="2" >
                                                          <asp:ImageButton ID="btn_view_cancellation" runat="server" 
                                                                    ImageUrl="~/Button/input-icon.gif" OnClick="btn_view_cancellation_Click" />
                                                          </td>
                                                         </tr>
                                                  
                                                            </table>
                                                        </FONT></TD>
                                                        </TR>
                                                        <TR>
                                                            <TD style="height: 66px; width: 20%;">
                                                            </TD>
                                                        </TR>
                                                    </TABLE>
                    </TD>
                </TR>
                <TR>
                    <TD vAlign="top" align="center" background="Main_Img/rightgrnbgn.gif">
                        <IMG height="14" 
src="Main_Img/corner_lft_grn.gif" 
width="14"></TD>
                </TR>
                <TR>
                    <TD align="left" height="15">
                        &nbsp;</TD>
                </TR>
            </TABLE>
                    </td>
            <TD vAlign="top" align="center" width="74%" 
style="background-color: white">
                        <div>
                                        <TABLE id="Table21" cellSpacing="0" cellPadding="0" width="98%" align="center" 
                                            border="0">
                    <TR>
                        <TD noWrap align="left">
                            <IMG height="14" 
src="Main_Img/toparrow.gif" width="14">
                            <FONT color="#77acca" size="2">
                            <FONT color="#990000" 
                                    size="2"><FONT class="bredcromfont">WELCOME TO </FONT></FONT>
                            <FONT color="#660000" 
                                    size="2"><FONT class="bredcromfont">GREENFIELD HEALTH CENTRE</FONT></FONT></FONT></TD>
                    </TR>
                                            <TR>
                                                <TD noWrap align="left">
                                                    <IMG height="15" alt="" 
src="Main_Img/toparrow.gif" 
width="14"><FONT face="Verdana" color="#000080" 
                                                        size="2"><B><U><FONT 
class="mastertitle">Cancellation Details</FONT></U></B></FONT></TD>
                                            </TR>
                                            <TR >
                                                <TD style="height: 11px">
                                                </TD>
                                            </TR>
                                            <tr id="tr_bill_details" runat="server">
                                    <td align="center" 
                                                        style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                        width: 100%; padding-top: 5px" >
                                        <asp:DataGrid ID="dg_outdoor" runat="server"
                                            Width="100%" Font-Size="10pt" GridLines="None" 
                                            AutoGenerateColumns="False">
                                            <Columns>                                                
                                                <asp:BoundColumn DataField="billno" HeaderText="Bill"></asp:BoundColumn>
                                                <asp:BoundColumn DataField="pid" HeaderText="PID" Visible="False"></asp:BoundColumn>
                                                <asp:BoundColumn DataField="pname" HeaderText="Name" Visible="False"></asp:BoundColumn>                                                
                                                <asp:BoundColumn DataField="paddr" HeaderText="Address" Visible="False"></asp:BoundColumn>
                                                <asp:BoundColumn DataField="ptphno" HeaderText="Contact No." Visible="False">
                                                </asp:BoundColumn>
                                                <asp:BoundColumn DataField="pbookdate" HeaderText="Booked On">
                                                </asp:BoundColumn>
                                                <asp:BoundColumn DataField="ptime" HeaderText="Appointment(Hr.)">
                                                </asp:BoundColumn>
                                                <asp:BoundColumn DataField="docname" HeaderText="Doctor">
                                                </asp:BoundColumn>
                                                <asp:BoundColumn DataField="pfee" HeaderText="Fees"></asp:BoundColumn>
                                            </Columns>
                                            <ItemStyle Font-Bold="False" Font-Italic="False" Font-Overline="False" 
                                                Font-Size="7pt" Font-Strikeout="False" Font-Underline="False" />
                                            <HeaderStyle BackColor="DarkGray" Font-Bold="True" Font-Italic="False" Font-Names="Verdana" 
                                                Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" 
                                                Font-Underline="False" ForeColor="White" />
                                        </asp:DataGrid>&nbsp;
                                        
                                        
                                    </td>
                                            </tr>
                                <tr runat="server">
                                    <td align="center" 
                                                        style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                        width: 100%; padding-top: 5px" >
										<asp:Label ID="lblerror" runat="server" CssClass="fieldname" Font-Names="Courier New Baltic" 
                                            Font-Bold="False" Font-Size="10pt" Width="98%" ForeColor="Red"></asp:Label></td>
                                </tr>
                                <tr id="tr_cancellation_details" runat="server">
                                    <td align="center" 
                                                        style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                        width: 100%; padding-top: 5px">
                                                                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                                                    <tr>
                                                                                        <td align="center">
                                        <asp:Label ID="lblcancel_msg" runat="server" Width="98%" ForeColor="Red"></asp:Label></td>
                                                                                    </tr>
                                                                                </table>
                                            <asp:DataList ID="dl_cancel_details" runat="server" Width="100%" EnableViewState="false">
                                                <ItemTemplate>
                                            <TABLE border="0" cellSpacing="0" cellPadding="0"  bgcolor="#C4D8BD"
                                                        style="width: 55%; border:0px solid black; height: 33px;">
                                                   <tr>
                                                   <td>
                                                    <asp:Label ID="lbl_cancel_status" Font-Bold="true" runat="server" 
                                                            Text='<%# Eval("cancel_status") %>'></asp:Label>
                                                   </td>
                                                   </tr>
                                                </table>
                                                    <table>
                                                    <tr>
                                                         <td> <b>PID  </b><asp:Label ID="Label1" runat="server" Text='<%# Eval("pid") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                        <td><b>Bill No.  </b><asp:Label ID="Label2" runat="server" 
                                                                Text='<%# Eval("billno") %>'></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                    <td> <b>Cancellation ID  </b><asp:Label ID="Label3" runat="server" 
                                                            Text='<%# Eval("cancel_id") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                     <td> <b>Date of Adm.  </b><asp:Label ID="Label6" runat="server" 
                                                             Text='<%# Eval("book_date") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                     <td> <b>Date of Cancellation  </b><asp:Label ID="Label4" runat="server" 
                                                             Text='<%# Eval("cancel_applydate") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                    <td> <b>Cancellation Cause  </b><asp:Label ID="Label5" runat="server" 
                                                            Text='<%# Eval("cause_payment") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                     <td> <b>Original Paid Amount  </b><asp:Label ID="Label8" runat="server" 
                                                             Text='<%# Eval("original_amount") %>'></asp:Label>
                                                    </td>
                                                    </tr>
                                                    <tr>
                                                     <td> <b>Refund Paid Amount  </b><asp:Label ID="Label9" runat="server" 
                                                             Text='<%# Eval("refund_amount") %>'></asp:Label></td>
                                                                </tr>
                                                            </table>
                                                                </ItemTemplate>
                                                                                </asp:DataList>
                                        </td>
                                </tr>
                            </table>
                        </div>
                    </td>
                </tr>
            </table>
        </div>
        <uc1:footer_ascx ID="Footer1" runat="server" />
    
    </form>
</body>
</html>
