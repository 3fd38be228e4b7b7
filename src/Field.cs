/// This file contains platform independent code

namespace LorroMex {
	/// <summary>
	/// One symbol of a task: the value a field shows and its place in the click order.
	/// </summary>
	public class Field {
		public string DisplayValue;
		public int Order;
		//--------------------
		public Field(string displayValue, int order) {
			DisplayValue = displayValue;
			Order = order;
		}
	}
}
