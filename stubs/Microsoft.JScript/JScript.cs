// Stand-in for Microsoft.JScript, the JScript engine of .NET Framework, which Mono does not
// have. Only Eval.JScriptEvaluate and VsaEngine.CreateEngine are offered; the evaluation is
// handed to Jint. JScript's conversion int(x) is given as a function, so "(int)(a > 1)" gives 1.
using System;
using Jint;
using Jint.Native;
using Jint.Runtime;

namespace Microsoft.JScript
{
	public class Eval
	{
		/// <summary>
		/// Evaluates the source in the engine and gives back its value: an int where the value is
		/// a whole number in int's range, as JScript gives for int(x); else a double, a bool, a
		/// string or null.
		/// </summary>
		public static object JScriptEvaluate(object source, Vsa.VsaEngine engine)
		{
			JsValue value = engine.m_cEngine.Evaluate(Convert.ToString(source));
			if (value.IsNumber())
			{
				double d = value.AsNumber();
				if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
					return (int)d;
				return d;
			}
			return value.ToObject();
		}
	}
}

namespace Microsoft.JScript.Vsa
{
	public class VsaEngine
	{
		internal Engine m_cEngine;

		private VsaEngine()
		{
			m_cEngine = new Engine();
			m_cEngine.SetValue("int", new Func<JsValue, int>(v => TypeConverter.ToInt32(v)));
		}

		public static VsaEngine CreateEngine()
		{
			return new VsaEngine();
		}
	}
}
