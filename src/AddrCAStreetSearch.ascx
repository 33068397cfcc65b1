<%@ Control Language="C#" Inherits="Welririx.Property.AddrCAStreetSearch" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="nbSearchBldgAppl" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Pre Direction <wx:EditBox ID="ebPreDir" runat="server" Bind="CAAddressStreetName.PreDirection" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="CAAddressStreetName.StreetName" /><br/>
  Suffix <wx:EditBox ID="ebSuffix" runat="server" Bind="CAAddressStreetName.Suffix" /><br/>
  Post Direction <wx:EditBox ID="ebPostDir" runat="server" Bind="CAAddressStreetName.PostDirection" /><br/>
  City <wx:EditBox ID="ebCity" runat="server" Bind="CAAddressStreetName.City" /><br/>
  Province <wx:EditBox ID="ebProvince" runat="server" Bind="CAAddressStreetName.Province" /><br/>
  Postal Code <wx:EditBox ID="ebPostalCode" runat="server" Bind="CAAddressStreetName.PostalCode" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdStName" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressStreetNameKey" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcSuffix" runat="server" DisplayName="Suffix" Bind="Suffix" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcProvince" runat="server" DisplayName="Province" Bind="Province" />
</wx:Grid>
