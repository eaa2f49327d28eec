<%@ Page Language="C#" %>
<script runat="server">
protected void Page_Load(object s, EventArgs e){ var emp=new telveDor.Employee{ConnectString=SiteConfig.ConnectString}; if(emp.Login("admin", E0571.Framework.Security.Md5.MD5("admin"))){ UserState.AdminID=emp.EmployeeId; UserState.DepartmentID=emp.DepartmentID; UserState.DepartID=emp.Department.ID; UserState.LanguageID="zh-cn"; Response.Write("ok "+emp.DepartmentID);} else Response.Write("fail "+emp.ErrorMessage);}
</script>
