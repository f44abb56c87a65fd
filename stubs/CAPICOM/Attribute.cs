// Stands in for CAPICOM's Attribute / AttributeClass and Attributes collection (COM, not served):
// an authenticated attribute a signer adds to the signature.
using System.Collections;

namespace CAPICOM
{
    public class Attribute
    {
        public CAPICOM_ATTRIBUTE Name { get; set; }

        public object Value { get; set; }
    }

    public class AttributeClass : Attribute
    {
    }

    public class Attributes : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();

        public void Add(Attribute pVal)
        {
            items.Add(pVal);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
