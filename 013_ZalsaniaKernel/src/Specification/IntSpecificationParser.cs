using System.Xml.Linq;

namespace Zalsania.Kernel.Specification
{
    public class IntSpecificationParser : ComparableSpecificationParser<int>
    {
        public IntSpecificationParser( XName intElementName = null, XNamespace xNamespace = null )
            : base( xNamespace )
        {
            // Пулучаем имя элемента (с учетом пространства имен), если имя не указано.
            intElementName = intElementName ?? "Int";

            // When intElementName is null, "Int" is used, and Add places it in the parser
            // namespace.
            Add( intElementName, ParseEqualOrAnd );
        }
        
        protected ISpecification<int> ParseEqualOrAnd( XElement xElement )
        {
            // Пробуем разобать на значение равенства, если не получилось, то парсим 
            // на множественное условие.
            return ParseEqual( xElement ) ?? ParseAnd( xElement );
        }

        protected override int GetValue( string stringValue )
        {
            // Trim allows padded text, but int.Parse still uses the current culture.
            return int.Parse( stringValue.Trim() );
        }
    }
}
