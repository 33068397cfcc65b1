<%@ Control Language="C#" Inherits="Welririx.Property.AddrUSStreetSearch" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar ID="nbSearchBldgAppl" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Pre Direction <wx:EditBox ID="ebPreDir" runat="server" Bind="AddressStreetName.PreDirection" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="AddressStreetName.StreetName" /><br/>
  Suffix <wx:EditBox ID="ebSuffix" runat="server" Bind="AddressStreetName.Suffix" /><br/>
  Post Direction <wx:EditBox ID="ebPostDir" runat="server" Bind="AddressStreetName.PostDirection" /><br/>
  City <wx:EditBox ID="ebCity" runat="server" Bind="AddressStreetName.City" /><br/>
  State <wx:EditBox ID="ebState" runat="server" Bind="AddressStreetName.State" /><br/>
  Zip <wx:EditBox ID="ebZip" runat="server" Bind="AddressStreetName.Zip" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdStName" runat="server">
  <wx:GridColumn ID="KeyColumn" runat="server" DisplayName="Key" Bind="AddressStreetNameKey" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcSuffix" runat="server" DisplayName="Suffix" Bind="Suffix" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcState" runat="server" DisplayName="State" Bind="State" />
  <wx:GridColumn ID="gcOddLow" runat="server" DisplayName="Odd Number Low" Bind="OddStreetNumberLow" />
</wx:Grid>
