/*
 * One list entry: ListViewAdapterCreator shows Id in Text1 and Name in Text2.
 */
namespace Model.Droid
{
    public class ItemPickModel 
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
