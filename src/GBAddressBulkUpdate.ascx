<%@ Control Language="C#" Inherits="Welririx.Property.GBAddressBulkUpdate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="Navigationbar1" runat="server" />
<wx:GroupBox ID="gbAddr" runat="server">
  House Name <wx:EditBox ID="StreetebHouseName" runat="server" /><br/>
  Number <wx:EditBox ID="StreetebStNum" runat="server" Bind="StreetNumber" /><br/>
  Street Name <wx:EditBox ID="StreetebStName" runat="server" Bind="StreetName" /><br/>
  Locality <wx:EditBox ID="StreetebLocality" runat="server" /><br/>
  Locality 2 <wx:EditBox ID="ebLocality2" runat="server" /><br/>
  Intersecting Street Name <wx:EditBox ID="StreetebIsectStName" runat="server" /><br/>
  Block Street Name <wx:EditBox ID="StreetebBlockStName" runat="server" /><br/>
  Town <wx:EditBox ID="StreetebTown" runat="server" Bind="City" /><br/>
  County <wx:EditBox ID="StreetebCounty" runat="server" Bind="State" /><br/>
  Post Code <wx:EditBox ID="StreetebPostCode" runat="server" Bind="Zip" /><br/>
  Expire Date <wx:EditBox ID="EditBox1" runat="server" Bind="ExpireDate" /><br/>
  Show Expired <wx:CheckBox ID="cbShowExpired" runat="server" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdAddressPopup" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcExpDate" runat="server" DisplayName="Expire Date" Bind="ExpireDate" />
</wx:Grid>
