/// <summary>
/// Attribute class that takes a type argument but stores nothing from it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {

	public MonoPInvokeCallbackAttribute(System.Type type) {
	}

}
