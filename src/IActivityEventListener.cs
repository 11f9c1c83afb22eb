/*
 * Declares one callback that receives a sender and event arguments of type TEventArgs.
 */
using System;

namespace Libraries.XmlLayer
{
	public interface IActivityEventListener<TEventArgs>
		where TEventArgs : EventArgs
	{
		void OnEvent (object sender, TEventArgs e);
	}
}
