<%@ Control Language="C#" Inherits="Welririx.Property.CAAddressBulkUpdate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="Navigationbar1" runat="server" />
<wx:GroupBox ID="gbAddr" runat="server">
  Number <wx:EditBox ID="ebStNum" runat="server" Bind="StreetNumber" /><br/>
  Number High <wx:EditBox ID="ebStNumHigh" runat="server" Bind="StreetNumberHigh" /><br/>
  Pre Direction <wx:EditBox ID="ebPreDir" runat="server" Bind="PreDirection" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="StreetName" /><br/>
  Suffix <wx:EditBox ID="ebSuffix" runat="server" Bind="Suffix" /><br/>
  Post Direction <wx:EditBox ID="ebPostDir" runat="server" Bind="PostDirection" /><br/>
  Street Sub <wx:EditBox ID="ebStSub" runat="server" /><br/>
  Intersecting Pre Direction <wx:EditBox ID="ebIsectPreDir" runat="server" /><br/>
  Intersecting Street Name <wx:EditBox ID="ebIsectStName" runat="server" /><br/>
  Intersecting Suffix <wx:EditBox ID="ebIsectSuffix" runat="server" /><br/>
  Intersecting Post Direction <wx:EditBox ID="ebIsectPostDir" runat="server" /><br/>
  Block Pre Direction <wx:EditBox ID="ebBlockPreDir" runat="server" /><br/>
  Block Street Name <wx:EditBox ID="ebBlockStName" runat="server" /><br/>
  Block Suffix <wx:EditBox ID="ebBlockSuffix" runat="server" /><br/>
  Block Post Direction <wx:EditBox ID="ebBlockPostDir" runat="server" /><br/>
  City <wx:EditBox ID="ebCity" runat="server" Bind="City" /><br/>
  Province <wx:EditBox ID="ebProvince" runat="server" Bind="State" /><br/>
  Postal Code <wx:EditBox ID="ebPostalCode" runat="server" Bind="Zip" /><br/>
  Expire Date <wx:EditBox ID="EditBox11" runat="server" Bind="ExpireDate" /><br/>
  Show Expired <wx:CheckBox ID="cbShowExpired" runat="server" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdAddressPopup" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcExpDate" runat="server" DisplayName="Expire Date" Bind="ExpireDate" />
</wx:Grid>
