using System.Collections.Generic;

namespace LostEmpire.AI.FuzzyLogic
{
	/// <summary>
	/// Fuzzy AND: its degree of membership is the lowest of its terms.
	/// </summary>
	public class FzAND : LostEmpire.AI.FuzzyLogic.IFuzzyTerm
	{
		/////////////////////////////////////////////////////////////////////////////
		//This class implements a fuzzy AND operator. 

		//By using different types of fuzzy variable, complex rules regarding fuzzy 
		//conjunctions can be readily implemented.
		/////////////////////////////////////////////////////////////////////////////
		public List<IFuzzyTerm> m_Terms;

		#region Properties

		#region DOM

		/// <summary>
		/// Returns the minimum of the DOMs of the sets the AND operator is operating on.
		/// </summary>
		public float DOM
		{
			// With no terms this returns float.MaxValue.
			get
			{
				float smallest = float.MaxValue;

				foreach (IFuzzyTerm t in m_Terms)
				{
					if (t.DOM < smallest)
					{
						smallest = t.DOM;
					}
				}

				return smallest;

			}
		}

		#endregion DOM

		#endregion Properties

		#region Constructors

		public FzAND(IFuzzyTerm op1)
		{
			m_Terms = new List<IFuzzyTerm>();
			m_Terms.Add(op1);
			// The single-term form holds the term and a copy of it, so the result is the term's
			// own value.
			m_Terms.Insert(0, op1.Clone());
		}

		public FzAND(IFuzzyTerm op1, IFuzzyTerm op2)
		{
			m_Terms = new List<IFuzzyTerm>();
			// Each Insert at 0 leaves the terms in reverse order of the arguments; min does not
			// depend on order.
			m_Terms.Insert(0, op1);
			m_Terms.Insert(0, op2);
		}

		public FzAND(IFuzzyTerm op1, IFuzzyTerm op2, IFuzzyTerm op3)
		{
			m_Terms = new List<IFuzzyTerm>();
			m_Terms.Insert(0, op1);
			m_Terms.Insert(0, op2);
			m_Terms.Insert(0, op3);
		}

		public FzAND(IFuzzyTerm op1, IFuzzyTerm op2, IFuzzyTerm op3, IFuzzyTerm op4)
		{
			m_Terms = new List<IFuzzyTerm>();
			m_Terms.Insert(0, op1);
			m_Terms.Insert(0, op2);
			m_Terms.Insert(0, op3);
			m_Terms.Insert(0, op4);
		}

		#endregion Constructors

		#region IFuzzyTerm Members

		public IFuzzyTerm Clone()
		{
			// The copy holds a fresh list with a copy of each of this operator's terms.
			List<IFuzzyTerm> terms = new List<IFuzzyTerm>();
			foreach (IFuzzyTerm t in m_Terms)
			{
				terms.Add(t.Clone());
			}
			FzAND copy = new FzAND(this, this);
			copy.m_Terms = terms;
			return copy;
		}

		#region ORwithDOM

		/// <summary>
		/// Updates the DOM of the encapsulated variables with the given value.
		/// </summary>
		public void ORwithDOM(float value)
		{
			// The value reaches every term, so every wrapped set is updated, not only the smallest
			// one.
			foreach (IFuzzyTerm t in m_Terms)
			{
				t.ORwithDOM(value);
			}
		}

		#endregion ORwithDOM

		#region ClearDOM

		/// <summary>
		/// Sets all the sets the AND operator is operating on to zero
		/// </summary>
		public void ClearDOM()
		{
			foreach (IFuzzyTerm t in m_Terms)
			{
				t.ClearDOM();
			}
		}

		#endregion ClearDOM

		#endregion IFuzzyTerm Members
	}
}
