<%@ Page Language="C#" %>
<script runat="server">
protected void Page_Load(object s, EventArgs e){
 using(var c=new System.Data.SqlClient.SqlConnection(SiteConfig.ConnectString)){ c.Open(); var cmd=c.CreateCommand(); cmd.CommandText=Request["q"]; var r=cmd.ExecuteReader(); while(r.Read()){ for(int i=0;i<r.FieldCount;i++) Response.Write(r[i]+"|"); Response.Write("\n");} }
}
</script>
