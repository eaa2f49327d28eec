<%@ Page Language="C#" %>
<script runat="server">
protected void Page_Load(object s, EventArgs e){ GC.Collect(); GC.WaitForPendingFinalizers(); Response.Write("gc ok"); }
</script>
