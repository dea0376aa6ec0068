<%@ WebService Language="C#" CodeBehind="WebService1.asmx.cs" Class="WebApplication24.WebService1" %>
