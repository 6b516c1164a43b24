// A small working replacement for Boo's runtime (Boo.Lang), which no registry serves: the members the scripts call.
namespace Boo.Lang {

	public class DuckTypedAttribute : System.Attribute {
	}
}

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		// Applies the operator named by its method name to two late-bound values.
		public static object InvokeBinaryOperator (string operatorName, object lhs, object rhs) {
			dynamic a = lhs, b = rhs;
			switch (operatorName) {
			case "op_Addition": return a + b;
			case "op_Subtraction": return a - b;
			case "op_Multiply": return a * b;
			case "op_Division": return a / b;
			case "op_Modulus": return a % b;
			}
			return lhs.GetType ().GetMethod (operatorName, new[] { lhs.GetType (), rhs.GetType () }).Invoke (null, new[] { lhs, rhs });
		}
	}
}
