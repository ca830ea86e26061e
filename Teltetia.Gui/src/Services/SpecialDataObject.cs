/*
 * Pairs a name with any object, both fixed at construction and read-only; ClipboardService matches
 * the entries of its list by the runtime type of DataObject.
 */
namespace Teltetia.Gui.Services
{
    public class SpecialDataObject
    {
        private object _dataObject;
        private string _name = string.Empty;

        public SpecialDataObject(string name, object dObject)
        {
            _name = name;
            _dataObject = dObject;
        }

        public string Name
        {
            get { return _name; }
        }

        public object DataObject
        {
            get { return _dataObject; }
        }

    }
}
