<%@ Page Language="C#" %>
<%: Session["type"] %> <%: Session["user"] %>
