namespace Garrevex.Data.DDL
{
	/// <summary>
	/// One column of a table or view as read from the catalog: name, type, size, nullability,
	/// default, rule and comment.
	/// </summary>
	public struct ColDefinition
	{
		public string Name;
		public string DataType;
		/// <summary>
		/// 0: the type is written alone (int, date); 1: with one size, e.g. varchar(20) or
		/// NUMBER(10); 2: with precision and scale, e.g. decimal(10,2).
		/// </summary>
		public int DataTypeCatalog;
		public int Length;
		public int Prec;
		public int Scale;
		public bool IsAllowNull;
		public string DefaultValue;
		public string RuleValue;
		public string Comment;
		public string Other;

		public void Initialize()
		{
			Name="";
			DataType="";
			DataTypeCatalog=0;
			Length=0;
			Prec=0;
			Scale=0;
			IsAllowNull=true;
			DefaultValue="";
			RuleValue="";
			Comment="";
			Other="";
		}

		/// <summary>
		/// The type with its size: category 1 takes the precision where the catalog gives one
		/// (NUMBER(10), FLOAT(126)) and the length otherwise (VARCHAR2(20)).
		/// </summary>
		public string FullNameOfType
		{
			get
			{
				switch(DataTypeCatalog)
				{
					case 1:
						return DataType+"("+(Prec>0?Prec:Length)+")";
					case 2:
						return DataType+"("+Prec+","+Scale+")";
					default:
						return DataType;
				}
			}
		}

		/// <summary>Name, type and nullability, as written in a column list.</summary>
		public override string ToString()
		{
			return Name+" "+FullNameOfType+(IsAllowNull?" NULL":" NOT NULL");
		}

		/// <summary>As ToString, with the default value before the nullability.</summary>
		public string ToStringWithDef()
		{
			return Name+" "+FullNameOfType+(DefaultValue!=""?" Default "+DefaultValue:"")+(IsAllowNull?" NULL":" NOT NULL");
		}
	}
}
