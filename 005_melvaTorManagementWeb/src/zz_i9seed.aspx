<%@ Page Language="C#" %>
<script runat="server">
protected void Page_Load(object s, EventArgs e){
 Guid? id=Guid.Empty; var a=new telveDor.Area{ConnectString=SiteConfig.ConnectString};
 if(Request["what"]=="area"){ Response.Write(a.Add(ref id, Request["name"], Request["code"], UserState.DepartmentID)+" "+id+" "+a.ErrorMessage); }
 if(Request["what"]=="device"){ var d=new telveDor.Device{ConnectString=SiteConfig.ConnectString}; Response.Write(d.Add(ref id,"iPad","C"+Request["name"],"SN","1.0","UDID"+Request["name"],1,Request["name"],"mac","127.0.0.1",UserState.DepartmentID,Request["name"],"")+" "+id+" "+d.ErrorMessage); }
}
</script>
