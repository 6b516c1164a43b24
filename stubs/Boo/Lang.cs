// A small working replacement for Boo's runtime (Boo.Lang), which no registry serves: the members the scripts call.
namespace Boo.Lang {

	public class DuckTypedAttribute : System.Attribute {
	}
}

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		// Applies the operator named by its method name to two late-bound values; the scripts name only subtraction.
		public static object InvokeBinaryOperator (string operatorName, object lhs, object rhs) {
			if (operatorName != "op_Subtraction")
				throw new System.NotSupportedException (operatorName);
			return (dynamic)lhs - (dynamic)rhs;
		}
	}
}
