<%@ Page Language="C#" Inherits="Welririx.Property.AddressBulkUpdate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:UserControlContainer ID="address" runat="server" />
Expire Unused <wx:CheckBox ID="ckexpireUnused" runat="server" /><br/>
Copy Information <wx:CheckBox ID="ckcopyInformation" runat="server" /><br/>
Combine Information <wx:CheckBox ID="ckcombineInformation" runat="server" /><br/>
Selected <wx:Label ID="lblSelectedCount" runat="server" /><br/>
Expired <wx:Label ID="lblExpired" runat="server" /><br/>
Changed <wx:Label ID="lblChanged" runat="server" /><br/>
</form></body></html>
