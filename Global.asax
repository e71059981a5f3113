<%@ Application Inherits="ASP.global_asax" ClassName="LorvetroApplication" %>
