<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PhanTrang.ascx.cs" Inherits="usercontrols_PhanTrang" %>
