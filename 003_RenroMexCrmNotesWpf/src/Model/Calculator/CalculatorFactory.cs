/*
 * Builds ICalculator instances that compile script code on one shared ScriptEngine. The
 * parameterless constructor creates an IronPython engine for the current AppDomain, and each
 * CreateFromCode call makes a new Calculator on that same engine.
 */
using System;
using Microsoft.Scripting.Hosting;

namespace RenroMex.Crm.Notes.Wpf.Model.Calculator
{
	public class CalculatorFactory : ICalculatorFactory
	{
		#region Constructors et al.

		public CalculatorFactory()
			: this(CreateDefaultEngine())
		{
		}

		private static ScriptEngine CreateDefaultEngine()
		{
			var engine = IronPython.Hosting.Python.CreateEngine(AppDomain.CurrentDomain);
			return engine;
		}

		public CalculatorFactory(ScriptEngine engine)
		{
			Engine = engine;
		}

		private ScriptEngine Engine { get; set; }

		#endregion Constructors et al.

		#region ICalculatorFactory Members

		public ICalculator CreateFromCode(string code)
		{
			return new Calculator(Engine, code);
		}

		#endregion ICalculatorFactory Members
	}
}
