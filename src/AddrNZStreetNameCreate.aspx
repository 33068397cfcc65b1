<%@ Page Language="C#" Inherits="Welririx.Property.AddrNZStreetNameCreate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:NavigationBar ID="nbStreetNameCreate" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Odd Number Low <wx:EditBox ID="ebOddLow" runat="server" Bind="OddStreetNumberLow" /><br/>
  Odd Number High <wx:EditBox ID="ebOddHigh" runat="server" Bind="OddStreetNumberHigh" /><br/>
  Even Number Low <wx:EditBox ID="ebEvenLow" runat="server" Bind="EvenStreetNumberLow" /><br/>
  Even Number High <wx:EditBox ID="ebEvenHigh" runat="server" Bind="EvenStreetNumberHigh" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="StreetName" /><br/>
  Suffix <wx:EditBox ID="ebSuffix" runat="server" Bind="Suffix" /><br/>
  City <wx:EditBox ID="ebCity" runat="server" Bind="City" /><br/>
  State <wx:EditBox ID="ebState" runat="server" Bind="State" /><br/>
  Zip <wx:EditBox ID="ebZip" runat="server" Bind="Zip" /><br/>
</wx:GroupBox>
</form></body></html>
