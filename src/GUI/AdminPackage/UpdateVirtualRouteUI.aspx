<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateVirtualRouteUI.aspx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.UpdateVirtualRouteUI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Cập nhật lộ trình ảo</title>
    <script src="http://maps.googleapis.com/maps/api/js?sensor=false"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <input type="button" id="btnUpdate" value="Cập nhật lộ trình ảo" onclick="return calSimulatedRoute();" />
        <div id="mapDiv" style="width:800px;height:500px"></div>
    </form>
</body>
</html>
