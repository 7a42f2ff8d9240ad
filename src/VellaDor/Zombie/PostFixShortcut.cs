namespace VellaDor.Zombie
{
	//For BigDouble, the name need to start from the big after thousand.
	//XmR = thousand of billion millions
	//XmB = million of billion billions
	//XbB = billion of billion billions
	//XbT = billion of trillion trillions (take attention to this one that we will pass T)
	public enum PostFixShortcut : byte
	{
		/// <summary>
		/// J is 0 and ZZ is 30, so there are 31 suffixes in all.
		/// </summary>
		J, //thousand
		K, //million
		M, //billion
		B, //trillion
		T, //quadrillion
		AA, //quintillion 
		BB, //sextillion
		CC, //heptillion
		DD, //octillion
		EE, //nonillion
		FF, //decillion
		GG,
		HH,
		II,
		JJ,
		KK,
		LL,
		MM,
		NN,
		OO,
		PP,
		QQ,
		RR,
		SS,
		TT,
		UU,
		VV,
		WW,
		XX,
		YY,
		ZZ
	}
}
