/*
 * Holds a BrandQueryProperty and a string value as one settable condition; the parameterless
 * constructor leaves both at their defaults.
 */
namespace Utility
{
    public class BrandQueryCondition
    {
        public BrandQueryCondition()
        {
        }
        /// <summary>
        /// Stores both arguments as given, null included.
        /// </summary>
        public BrandQueryCondition(BrandQueryProperty property, string value)
        {
            this.Property = property;
            this.Value = value;
        }
        private Utility.BrandQueryProperty property;
        public Utility.BrandQueryProperty Property
        {
            get { return property; }
            set { property = value; }
        }
        private string value;
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
