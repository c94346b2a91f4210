/*
 * Walks an IList by index from start to end, starting before the first item, so MoveNext must be
 * called before Current.
 */
using System;
using System.Collections;

namespace IxtaVik
{
	public class TzEnumerator:IEnumerator {
		IList list;	//collection
    	int index = -1;	//index

		public object Current 
		{  
			get 
			{	return list[index];
			}
		}
 
		//MoveNext 
		public bool MoveNext() 
		{	if(++index >= list.Count) 
				return false;
			else 
				return true;
		}

		//Reset
		public void Reset() 
		{	index = -1;
		}

		public TzEnumerator(IList list) 
		{  	this.list = list;
		}
	}
}
