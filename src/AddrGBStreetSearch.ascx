<%@ Control Language="C#" Inherits="Welririx.Property.AddrGBStreetSearch" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="nbSearchBldgAppl" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="GBAddressStreetName.StreetName" /><br/>
  Locality <wx:EditBox ID="ebLocality" runat="server" Bind="GBAddressStreetName.Locality" /><br/>
  Locality 2 <wx:EditBox ID="ebLocality2" runat="server" Bind="GBAddressStreetName.Locality2" /><br/>
  Town <wx:EditBox ID="ebTown" runat="server" Bind="GBAddressStreetName.Town" /><br/>
  County <wx:EditBox ID="ebCounty" runat="server" Bind="GBAddressStreetName.County" /><br/>
  Post Code <wx:EditBox ID="ebPostCode" runat="server" Bind="GBAddressStreetName.PostalCode" /><br/>
  Block Street Name <wx:EditBox ID="StreetebBlockStName" runat="server" Bind="GBAddressStreetName.BlockStreetName" /><br/>
  Intersecting Street Name <wx:EditBox ID="StreetebIsectStName" runat="server" Bind="GBAddressStreetName.IsectStreetName" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdStName" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressStreetNameKey" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcLocality" runat="server" DisplayName="Locality" Bind="Locality" />
  <wx:GridColumn ID="gcTown" runat="server" DisplayName="Town" Bind="Town" />
  <wx:GridColumn ID="gcPostCode" runat="server" DisplayName="Post Code" Bind="PostalCode" />
</wx:Grid>
