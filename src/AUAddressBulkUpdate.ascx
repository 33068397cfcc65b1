<%@ Control Language="C#" Inherits="Welririx.Property.AUAddressBulkUpdate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="Navigationbar1" runat="server" />
<wx:GroupBox ID="gbAddr" runat="server">
  Number <wx:EditBox ID="StreetebStNum" runat="server" Bind="StreetNumber" /><br/>
  Street Name <wx:EditBox ID="StreetebStName" runat="server" Bind="StreetName" /><br/>
  Suffix <wx:EditBox ID="StreetebSuffix" runat="server" Bind="Suffix" /><br/>
  Intersecting Street Name <wx:EditBox ID="StreetebIsectStName" runat="server" /><br/>
  Intersecting Suffix <wx:EditBox ID="StreetebIsectSuffix" runat="server" /><br/>
  Block Street Name <wx:EditBox ID="StreetebBlockStName" runat="server" /><br/>
  Block Suffix <wx:EditBox ID="StreetebBlockSuffix" runat="server" /><br/>
  City <wx:EditBox ID="StreetebCity" runat="server" Bind="City" /><br/>
  State <wx:EditBox ID="StreetebState" runat="server" Bind="State" /><br/>
  Zip <wx:EditBox ID="StreetebZip" runat="server" Bind="Zip" /><br/>
  Expire Date <wx:EditBox ID="EditBox1" runat="server" Bind="ExpireDate" /><br/>
  <wx:Button ID="StreetbutAddrInfo" runat="server" Text="Address Info" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdAddressPopup" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcExpDate" runat="server" DisplayName="Expire Date" Bind="ExpireDate" />
</wx:Grid>
