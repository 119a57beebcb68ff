<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DefaultU.aspx.cs" Inherits="BusMapProject.BUS.GUI.PCWebPackage.DefaultU" %>
<%@ Register Src="WC_MobileUI.ascx" TagPrefix="uc" TagName="Mobile" %>
<%@ Register Src="WC_GuideUI.ascx" TagPrefix="uc" TagName="Guide" %>
<%@ Register Src="WC_ContactUI.ascx" TagPrefix="uc" TagName="Contact" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Bản đồ xe buýt Thành phố Hồ Chí Minh</title>
    <script src="http://maps.googleapis.com/maps/api/js?sensor=false"></script>
    <script>
        // Hiện một thẻ thông tin của menu trái, ẩn các thẻ khác
        function showTab(id) {
            var tabs = ['tabDuongDi', 'tabDiDong', 'tabHuongDan', 'tabLienHe'];
            for (var i = 0; i < tabs.length; i++) {
                document.getElementById(tabs[i]).style.display = tabs[i] == id ? 'block' : 'none';
            }
            return false;
        }
    </script>
    <style>
        .tab { display: inline-block; margin-right: 8px; }
        .tab input { width: 24px; height: 24px; border: 1px solid #6671FA; vertical-align: middle; }
        #pnLeftMenu { float: left; width: 300px; }
        #mapDiv { float: left; width: 800px; height: 500px; }
    </style>
</head>
<body onload="initialize()">
    <form id="form1" runat="server">
        <asp:Panel ID="pn_tabmenutd" runat="server" CssClass="tab">
            <asp:ImageButton ID="td" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Tìm đường" OnClientClick="return fndefault();" /> Tìm đường
        </asp:Panel>
        <asp:Panel ID="pn_tabmenutd_hover" runat="server" CssClass="tab" style="display:none">
            <asp:ImageButton ID="td_hover" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Tìm đường" OnClientClick="return fndefault();" />
        </asp:Panel>
        <asp:Panel ID="pn_tabmenutt" runat="server" CssClass="tab">
            <asp:ImageButton ID="tt" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Khoanh vùng" OnClientClick="return fnlookup();" /> Khoanh vùng
        </asp:Panel>
        <asp:Panel ID="pn_tabmenutt_hover" runat="server" CssClass="tab" style="display:none">
            <asp:ImageButton ID="tt_hover" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Khoanh vùng" OnClientClick="return fnlookup();" />
        </asp:Panel>
        <asp:Panel ID="pnLeftMenu2" runat="server">
            <asp:LinkButton ID="lbtnDuongDi2" runat="server" OnClientClick="return showTab('tabDuongDi');">Đường đi</asp:LinkButton> |
            <asp:LinkButton ID="lbtnDiDong2" runat="server" OnClientClick="return showTab('tabDiDong');">Di động</asp:LinkButton> |
            <asp:LinkButton ID="lbtnHuongDan2" runat="server" OnClientClick="return showTab('tabHuongDan');">Hướng dẫn</asp:LinkButton> |
            <asp:LinkButton ID="lbtnLienHe2" runat="server" OnClientClick="return showTab('tabLienHe');">Liên hệ</asp:LinkButton>
        </asp:Panel>
        <asp:Panel ID="pnLeftMenu" runat="server">
            <div id="tabDuongDi">
                Trạm đi: <input type="text" id="txtStart" /><br />
                Trạm đến: <input type="text" id="txtEnd" /><br />
                <input type="button" id="btnFind" value="Tìm đường" onclick="fnFindBusPath()" />
                <asp:Label ID="lblDistance" runat="server" />
                <p id="pttdd"></p>
            </div>
            <div id="tabDiDong" style="display:none"><uc:Mobile ID="tabdidong" runat="server" /></div>
            <div id="tabHuongDan" style="display:none"><uc:Guide ID="tabhuongdan" runat="server" /></div>
            <div id="tabLienHe" style="display:none"><uc:Contact ID="tablienhe" runat="server" /></div>
        </asp:Panel>
        <div id="mapDiv"></div>
        <asp:Panel ID="pnFootertd" runat="server" style="clear:both">Bản đồ xe buýt Thành phố Hồ Chí Minh</asp:Panel>
    </form>
</body>
</html>
