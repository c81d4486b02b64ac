/*
 * Base paint scheme: interned two-letter country codes plus public static tables of marking
 * letters, RGB colors, color names and texture prefixes, all shared by every instance. The virtual
 * hooks do nothing by default, typedName returns an empty string, and the one-argument prepare
 * forwards to the two-argument one with bNumberOn false.
 */
using System;

namespace part
{
	/// <summary>
	///  base paint scheme with national marking data.
	/// </summary>
	public class ___PaintScheme
	{
		// guarantee unique strings for country declarations. they are accessed as constants.
		public static readonly String countryGermany = String.Intern("de");
		public static readonly String countryFinland = String.Intern("fi");
		public static readonly String countryFrance = String.Intern("fr");
		public static readonly String countryBritain = String.Intern("gb");
		public static readonly String countryHungary = String.Intern("hu");
		public static readonly String countryItaly = String.Intern("it");
		public static readonly String countryJapan = String.Intern("ja");
		public static readonly String countryNetherlands = String.Intern("du");
		public static readonly String countryNoName = String.Intern("nn");
		public static readonly String countryPoland = String.Intern("pl");
		public static readonly String countryRomania = String.Intern("ro");
		public static readonly String countryRussia = String.Intern("ru");
		/// <summary>
		/// The code is "rz", not the two letters the name would suggest.
		/// </summary>
		public static readonly String countryNewZealand = String.Intern("rz");
		public static readonly String countrySlovakia = String.Intern("sk");
		public static readonly String countryUSA = String.Intern("us");

// paintScheme 1 Germany bombers
public static char[][] psGermanBomberLetter  = new char[][]		//  sets of 4 letters
		{new char[] {'H', 'K', 'L', 'B'},
		 new char[] {'M', 'N', 'P', 'C'},
		 new char[] {'R', 'S', 'T', 'D'},
		 new char[] {'U', 'V', 'W', 'E'}, 
		 new char[] {'X', 'Y', 'Z', 'F'}};

/// <summary>
/// Each color is an RGB triple of floats in the 0 to 1 range.
/// </summary>
public static float[][] psGermanBomberColor  = new float[][]        // white, red, yellow, green
		{new float[] {0.945f, 0.929f, 0.886f},
		 new float[] {0.584f, 0.122f, 0.122f}, 
		 new float[] {0.890f, 0.729f, 0f}, 
		 new float[] {0.247f, 0.806f, 0.000f}};
 		  
// set2 Germany fighters
 public static	string[][] psGermanFighterString={
		 new string[] {"White ", "Red ", "Gold ", "Green "}, // Fighter
		 new string[] {"White ", "Black ", "Brown ", "Blue "}}; // Bomber
 
/// <summary>
/// Two rows of four characters, the same shape as psGermanFighterString; the first entry of each
/// row is a space.
/// </summary>
public static char [][] psGermanFighterGruppeChar={
		 new char[] {' ', '-', '~', '¤'}, 
		 new char[] {' ', '-', '|', '±'}}; 

 
// set3 Russia  bombers
public static string [] psRussianBomberString =
		  {"Red",  "Yellow",  "Aqua",  "Green"};


/// <summary>
/// Rows follow the order of the names in psRussianBomberString.
/// </summary>
public static float[][] psRussianBomberColor = new float[][]
		{new float[] {0.718f, 	0.176f, 	0.102f},  // red
		 new float[] {1f, 	0.843f, 	0.314f},  // yelow
		 new float[] {0.247f, 	0.733f, 	0.937f}, //aqua
		 new float[] {0.263f, 	0.447f, 	0.184f}}; // green



// set4 finland fighters
public static string[][] psFinnishFighterString =
		  {new string[] {"Red ", "White ", "Yellow ", "Blue "},
		   new string[] {"Red ", "White ", "Yellow ", "Blue "}};

/// <summary>
/// Reuses psGermanBomberColor's red, white and yellow values; rows follow the name order of
/// psFinnishFighterString.
/// </summary>
public static float[][] psFinnishFighterColor=
		  {new float[] {0.584f,	0.122f,	0.122f},
		   new float[] {0.945f, 	0.929f,	0.886f},
		   new float[] {0.89f,	0.729f,	0f},
		   new float[] {0.1f,	0.235f,	0.695f}};

/// <summary>
/// Two rows with the same shape as psFinnishFighterString; they differ only in the second entry.
/// </summary>
public static string [][] psFinnishFighterPrefix = 
		 {new string[] {"German/02",  "German/",  "German/03",  "German/10"},
		   new string[] {"German/02",  "German/01",  "German/03",  "German/10"}};

 // set 5 England  fighters/bombers
public static float[] psBritishGrayColor  = new float[] {0.7255f,0.8431f,0.6471f};
public static float[] psBritishSkyColor   = new float[] {0.5098f,0.5412f,0.549f};
public static float[] psBritishRedColor   = new float[] {0.6824f,0.2471f,0.1451f};
public static float[] psBritishWhiteColor = new float[] {0.99f,0.99f,0.99f};

		public virtual String typedName(Plane plane)
		{
			return "";
		}

		/// <summary>
		/// Default does nothing, so a scheme without an override leaves plane untouched.
		/// </summary>
		public virtual void prepare(Plane plane, bool bNumberOn)
		{
		}

		public virtual void prepare(Plane plane)
		{
			// Same as calling prepare(plane, false); an override of the two-argument form is
			// reached through this call too.
			prepare(plane, false);
		}

		/// <summary>
		/// Default does nothing, and it does not forward to prepare.
		/// </summary>
		public virtual void prepareNumOff(Plane plane)
		{
		}
	}
}
