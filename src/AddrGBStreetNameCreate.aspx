<%@ Page Language="C#" Inherits="Welririx.Property.AddrGBStreetNameCreate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:NavigationBar ID="nbStreetNameCreate" runat="server" />
<wx:GroupBox ID="GroupBox1" runat="server">
  Odd Number Low <wx:EditBox ID="ebOddLow" runat="server" Bind="OddStreetNumberLow" /><br/>
  Odd Number High <wx:EditBox ID="ebOddHigh" runat="server" Bind="OddStreetNumberHigh" /><br/>
  Even Number Low <wx:EditBox ID="ebEvenLow" runat="server" Bind="EvenStreetNumberLow" /><br/>
  Even Number High <wx:EditBox ID="ebEvenHigh" runat="server" Bind="EvenStreetNumberHigh" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="StreetName" /><br/>
  Locality <wx:EditBox ID="ebLocality" runat="server" Bind="Locality" /><br/>
  Locality 2 <wx:EditBox ID="ebLocality2" runat="server" Bind="Locality2" /><br/>
  Town <wx:EditBox ID="ebTown" runat="server" Bind="Town" /><br/>
  County <wx:EditBox ID="ebCounty" runat="server" Bind="County" /><br/>
  Post Code <wx:EditBox ID="ebPostCode" runat="server" Bind="PostalCode" /><br/>
  Block Street Name <wx:EditBox ID="StreetebBlockStName" runat="server" Bind="BlockStreetName" /><br/>
  Intersecting Street Name <wx:EditBox ID="StreetebIsectStName" runat="server" Bind="IsectStreetName" /><br/>
</wx:GroupBox>
</form></body></html>
