namespace DaldeRix.Skins
{
	/// <summary>
	/// Two values kept together, for example a video panel and the tab page it belongs to.
	/// </summary>
	public class Pair<T1, T2>
	{
		private T1 _first;
		private T2 _second;

		public Pair(T1 first, T2 second)
		{
			_first = first;
			_second = second;
		}

		public T1 First
		{
			get { return _first; }
		}

		public T2 Second
		{
			get { return _second; }
		}
	}
}
