/*
 * Builds a specification from XML, given as a string or as an XNode.
 */
using System.Xml.Linq;

namespace Zalsania.Kernel.Specification
{
    public interface ISpecificationParser<T>
    {
        ISpecification<T> Parse(string xmlString);

        ISpecification<T> Parse(XNode xNode);
    }
}
