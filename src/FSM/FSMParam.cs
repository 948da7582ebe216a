/*
 * What a state change hands to the leaving state's Leave and the entered state's Enter: the
 * parameter given to Goto.
 */
namespace FSM
{
	public class FSMParam<T>
	{
		object param;

		public FSMParam(object param)
		{
			this.param = param;
		}

		/// <summary>The Goto parameter as P; default(P) when none was given.</summary>
		public P GetParam<P>()
		{
			return param is P ? (P)param : default(P);
		}
	}
}
