<%@ Control Language="C#" Inherits="Welririx.Property.AddrAUStreetSearch" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="nbSearchBldgAppl" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Street Name <wx:EditBox ID="StreetebStName" runat="server" Bind="AddressStreetName.StreetName" /><br/>
  Suffix <wx:EditBox ID="StreetebSuffix" runat="server" Bind="AddressStreetName.Suffix" /><br/>
  City <wx:EditBox ID="StreetebCity" runat="server" Bind="AddressStreetName.City" /><br/>
  State <wx:EditBox ID="StreetebState" runat="server" Bind="AddressStreetName.State" /><br/>
  Zip <wx:EditBox ID="StreetebZip" runat="server" Bind="AddressStreetName.Zip" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdStName" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressStreetNameKey" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcSuffix" runat="server" DisplayName="Suffix" Bind="Suffix" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcState" runat="server" DisplayName="State" Bind="State" />
</wx:Grid>
