<%@ Application Inherits="VfAccountApps.MvcApplication" Language="C#" %>
