<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_MobileUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.PCWebPackage.WC_MobileUI" %>
<h3>Phiên bản di động</h3>
<p>Bản đồ xe buýt cũng dùng được trên điện thoại: mở địa chỉ của trang này bằng trình duyệt trên máy.</p>
