using System.Collections.Generic;

namespace LostEmpire.AI.FuzzyLogic
{
	/// <summary>
	/// Fuzzy OR: its degree of membership is the highest of its terms.
	/// </summary>
	public class FzOR : IFuzzyTerm
	{
		/////////////////////////////////////////////////////////////////////////////
		//This class implements a fuzzy OR operator. 

		//By using different types of fuzzy variable, complex rules regarding fuzzy 
		//disjunctions can be readily implemented.
		/////////////////////////////////////////////////////////////////////////////
		public List<IFuzzyTerm> m_Terms;

		#region Properties

		#region DOM

		/// <summary>
		/// Returns the maximum of the DOMs of the sets the OR 
		/// operator is operating on
		/// </summary>
		public float DOM
		{
			// With no terms this returns float.MinValue.
			get
			{
				float biggest = float.MinValue;

				foreach (IFuzzyTerm t in m_Terms)
				{
					if (t.DOM > biggest)
					{
						biggest = t.DOM;
					}
				}

				return biggest;
			}
		}

		#endregion DOM

		#endregion Properties

		#region Constructors

		public FzOR(IFuzzyTerm op1)
		{
			m_Terms = new List<IFuzzyTerm>();
			m_Terms.Add(op1);
			// The single-term form holds the term and a copy of it, so the result is the term's
			// own value.
			m_Terms.Insert(0, op1.Clone());

		}

		public FzOR(IFuzzyTerm op1, IFuzzyTerm op2)
		{
			m_Terms = new List<IFuzzyTerm>();
			// Terms end up in reverse order of the arguments; max does not depend on order.
			m_Terms.Insert(0, op1);
			m_Terms.Insert(0, op2);
		}

		public FzOR(IFuzzyTerm op1, IFuzzyTerm op2, IFuzzyTerm op3)
		{
			m_Terms = new List<IFuzzyTerm>();
			m_Terms.Insert(0, op1);
			m_Terms.Insert(0, op2);
			m_Terms.Insert(0, op3);
		}

		public FzOR(IFuzzyTerm op1, IFuzzyTerm op2, IFuzzyTerm op3, IFuzzyTerm op4)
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
			FzOR copy = (FzOR)MemberwiseClone();
			copy.m_Terms = new List<IFuzzyTerm>();
			foreach (IFuzzyTerm t in m_Terms)
			{
				copy.m_Terms.Add(t.Clone());
			}
			return copy;
		}

		#region ORwithDOM

		/// <summary>
		/// Updates the DOM of the encapsulated variables with the given value.
		/// </summary>
		public void ORwithDOM(float value)
		{
			// The value reaches every term, so every wrapped set is updated, not only the largest
			// one.
			foreach (IFuzzyTerm t in m_Terms)
			{
				t.ORwithDOM(value);
			}
		}

		#endregion ORwithDOM

		#region ClearDOM

		/// <summary>
		/// Sets all the sets the OR operator is operating on to zero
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
