<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginUI.aspx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.LoginUI" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Đăng nhập quản trị</title></head>
<body>
    <h1>Đăng nhập quản trị</h1>
</body>
</html>
