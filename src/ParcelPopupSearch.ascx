<%@ Control Language="C#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
Parcel ID <wx:EditBox ID="ebParcelID" runat="server" /><br/>
<wx:Grid ID="gdSearch" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="ParcelKey" />
  <wx:GridColumn ID="gcParcelID" runat="server" DisplayName="Parcel ID" Bind="ParcelID" />
</wx:Grid>
