<%@ WebHandler Language="C#" CodeBehind="ValidateCode.ashx.cs" Class="ValidateCode" %>
