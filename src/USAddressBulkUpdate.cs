namespace Welririx.Property
{
   using System.Web.UI;

   /// <summary>
   ///	Summary description for USAddressBulkUpdate.
   /// </summary>
   public class USAddressBulkUpdate : UserControl
   {
   }
}
