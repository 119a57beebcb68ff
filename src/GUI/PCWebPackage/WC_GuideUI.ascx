<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_GuideUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.PCWebPackage.WC_GuideUI" %>
<h3>Hướng dẫn sử dụng</h3>
<p>Tìm đường: nhập mã trạm đi và trạm đến rồi bấm "Tìm đường"; các trạm và lộ trình hiện trên bản đồ.</p>
<p>Khoanh vùng: chọn thẻ "Khoanh vùng" rồi bấm lên bản đồ để xem các trạm trong vòng tròn.</p>
