/*
 * Enumerates actions by walking linked ActionBase nodes through Next and yielding each node's
 * Value, starting from Head or from Cursor.
 */
using System.Collections;
using System.Collections.Generic;
using JALVIVIK.Packages.Unre;

internal sealed partial class ActionList : ActionBase, IEnumerable<IAction>
{
	public IEnumerator<IAction> GetEnumerator()
	{
		return Chain.GetEnumerator();
	}

	public IEnumerable<IAction> Chain
	{
		get
		{
			ActionBase node = Head;
			// A node whose Value is null ends the walk, just like a null node.
			while(node != null && node.Value != null)
			{
				yield return node.Value;
				node = node.Next;
			}
		}
	}

	public IEnumerable<IAction> Ring
	{
		get
		{
			ActionBase node = Cursor;
			// Stopping on reaching Head means a Cursor equal to Head yields nothing.
			while(node != null && node != Head && node.Value != null)
			{
				yield return node.Value;
				node = node.Next;
			}
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
