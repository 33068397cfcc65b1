<%@ Control Language="C#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
Number <wx:EditBox ID="SearchEdit_ebStNum" runat="server" Bind="Address.StreetNumber" /><br/>
Number High <wx:EditBox ID="SearchEdit_ebStNumHigh" runat="server" Bind="Address.StreetNumberHigh" /><br/>
Street Name <wx:EditBox ID="SearchEdit_ebStName" runat="server" Bind="Address.StreetName" /><br/>
Suffix <wx:EditBox ID="SearchEdit_ebSuffix" runat="server" Bind="Address.Suffix" /><br/>
City <wx:EditBox ID="SearchEdit_ebCity" runat="server" Bind="Address.City" /><br/>
State <wx:EditBox ID="SearchEdit_ebState" runat="server" Bind="Address.State" /><br/>
Zip <wx:EditBox ID="SearchEdit_ebZip" runat="server" Bind="Address.Zip" /><br/>
Expires on <wx:EditBox ID="SearchEdit_expireDate" runat="server" /><br/>
Show Expired <wx:CheckBox ID="cbShowExpired" runat="server" /><br/>
Managed by <wx:EditBox ID="SearchEdit_management" runat="server" /><br/>
<wx:Grid ID="gdSearch" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcState" runat="server" DisplayName="State" Bind="State" />
  <wx:GridColumn ID="gcZip" runat="server" DisplayName="Zip" Bind="Zip" />
  <wx:GridColumn ID="gcExpDate" runat="server" DisplayName="Expire Date" Bind="ExpireDate" />
</wx:Grid>
