using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Scripting.Hosting;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model.Calculator
{
	public class Calculator : ICalculator
	{
		#region Constructor et al.

		public Calculator(ScriptEngine engine, string code)
		{
			// The code is compiled once here, so a syntax error surfaces when the calculator is
			// created, not on each Calculate call.
			CompiledCode = engine.CreateScriptSourceFromString(code).Compile();
			// Only references written as input.Name, input["Name"] or input['Name'] are found; a
			// name reached any other way is not listed.
			Dependencies =
				(from Match it in dependentIdentifierRegex.Matches(code) where it != null select it.Groups["name"].Value).ToList();
		}

		private static readonly Regex dependentIdentifierRegex = CreateIdentifierRegex();

		private static Regex CreateIdentifierRegex()
		{
			// The quote group must match the same character on both sides, so input["Name'] is not
			// taken as a reference.
			var id = new Regex(@"input\[(?<quote>(""|'))(?<name>(\p{Lu}|\p{Ll}|\p{Lt}|\p{Lm}|\p{Lo}|\p{Nl}|_)((\p{Lu}|\p{Ll}|\p{Lt}|\p{Lm}|\p{Lo}|\p{Nl}|\p{Nd}|\p{Pc}|\p{Cf}))*)\k<quote>\]|input\.(?<name>(\p{Lu}|\p{Ll}|\p{Lt}|\p{Lm}|\p{Lo}|\p{Nl}|_)((\p{Lu}|\p{Ll}|\p{Lt}|\p{Lm}|\p{Lo}|\p{Nl}|\p{Nd}|\p{Pc}|\p{Cf}))*)");
			return id;
		}

		#endregion Constructor et al.

		#region Private methods

		private CompiledCode CompiledCode { get; set; }

		private ScriptEngine Engine
		{
			get { return CompiledCode.Engine; }
		}

		private ScriptScope CreateScope(object input)
		{
			// The scope dictionary ignores case, so a script may refer to the variable as Input or
			// INPUT.
			var scope = Engine.CreateScope(new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase) { { "input", input } });
			return scope;
		}

		#endregion Private methods

		#region ICalculator Members

		/// <summary>
		/// A non-null value of the last expression wins; otherwise a variable named result set by
		/// the script is returned, and null if neither exists.
		/// </summary>
		public object Calculate(object input)
		{
			var scope = CreateScope(input);
			var result = CompiledCode.Execute(scope);
			if (result == null && !scope.TryGetVariable("result", out result))
				return null;
			return result;
		}

		/// <summary>
		/// Gets the names of the properties being referenced in the code via the <c>input</c> parameter.
		/// </summary>
		/// <remarks>It is up to the code to gracefully handle the value of these properties being either <c>null</c> or <see cref="DBNull"/>.</remarks>
		/// <value>The dependent property identifiers.</value>
		public IList<string> Dependencies { get; private set; }

		#endregion ICalculator Members
	}
}
