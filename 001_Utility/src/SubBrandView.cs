/*
 * Holds a display name paired with an integer value, both freely settable.
 */
namespace Utility
{
    public class SubBrandView
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private int value;
        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

}
