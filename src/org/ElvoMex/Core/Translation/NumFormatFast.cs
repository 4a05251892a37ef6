/*
 * Renders a long that is already scaled to an integer, for example cents, into text by expanding
 * tokens inside a template line. Format first replaces #type:mod tokens through RenderToken, then
 * runs the legacy brace pass RenderLegacy over that result. All lookups come from static read-only
 * tables and regexes built once, so the class keeps no changing state between calls.
 */
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

namespace org.ElvoMex.Core.Translation
{
	/// <summary>
	/// Locale number formatting.
	/// Tokens: #type:modifier[:modifier...]   legacy {cur} / {value[:pt(name,div)]}
	/// Modifiers: K / M / B / kN magnitude, us / eu / apo / space style, cur / cur_first / sym / sym_first currency.
	/// </summary>
	public static class NumFormatFast
	{
		/// <summary>
		/// Scale is how many input units make one whole unit, Decimals how many fraction digits
		/// print, and Affix the text after the number; money uses scale 100, so 12345 means 123.45.
		/// </summary>
		private struct TypeDef { public long Scale; public int Decimals; public string Affix; public TypeDef(long s,int d,string a){Scale=s;Decimals=d;Affix=a;} }
		private static readonly Dictionary<string,TypeDef> Types = new Dictionary<string,TypeDef>{
			{"money",new TypeDef(100,2,"")},{"money_no_coin",new TypeDef(100,0,"")},
			{"count",new TypeDef(1,0,"")},{"int",new TypeDef(1,0,"")},
			{"mult",new TypeDef(100,2,"x")},{"percent",new TypeDef(100,2,"%")}
		};
		private static readonly Dictionary<string,(string,string)> Styles = new Dictionary<string,(string,string)>{
			{"us",(".",",")},{"eu",(",",".")},{"apo",(".","'")},{"space",(",", " ")}
		};
		private static readonly HashSet<string> CurModes = new HashSet<string>{"cur","cur_first","sym","sym_first"};
		private static readonly Dictionary<string,(int,string)> Mags = new Dictionary<string,(int,string)>{
			{"K",(3,"K")},{"M",(6,"M")},{"B",(9,"B")}
		};
		private static readonly Dictionary<string,string> Symbols = new Dictionary<string,string>{
			{"USD","$"},{"EUR","€"},{"RUB","₽"},{"GBP","£"},{"UAH","₴"},{"KZT","₸"},{"JPY","¥"},{"CNY","¥"},
			{"INR","₹"},{"BRL","R$"},{"TRY","₺"},{"KRW","₩"}
		};
		private static readonly Regex TokenRe = new Regex(@"#([a-z_]+)((?::[A-Za-z0-9_]+)*)");
		private static readonly Regex LegacyRe = new Regex(@"\{([^}]+)\}");
		private static readonly Regex KRe = new Regex(@"^k[0-9]+$");
		private static readonly Regex PtRe = new Regex(@"^pt\(\s*[a-z_]+\s*,\s*([0-9]*\.?[0-9]+)\s*\)$", RegexOptions.IgnoreCase);

		static long Pow10(int n){ long a=1; while(n-- >0) a*=10; return a; }
		static string Group(string digits, string sep){
			if(string.IsNullOrEmpty(sep)) return digits;
			var sb=new StringBuilder(); int i=0;
			// Digits are copied from the right with a separator after every third one unless it
			// was the last, so "1234567" with "," becomes "1,234,567".
			for(int p=digits.Length-1;p>=0;p--){ sb.Insert(0,digits[p]); if(++i%3==0 && p>0) sb.Insert(0,sep); }
			return sb.ToString();
		}
		static string SymbolOf(string cur){ string s; return Symbols.TryGetValue(cur,out s)?s:cur; }

		static string RenderToken(string type, string[] mods, long value, string currency){
			// Unknown type names fall back to count, which prints a whole number with no scaling.
			TypeDef td; if(!Types.TryGetValue(type,out td)) td=Types["count"];
			string dsep=".", gsep="", curMode="", magAffix="";
			int mag=0;
			foreach(var raw in mods){
				(int,string) mv;
				// Magnitude keys are matched before lowercasing, so only uppercase K, M and B add
				// a suffix; lowercase k with digits sets the power of ten without one. Later
				// modifiers override earlier ones, and unrecognized ones are ignored.
				if(Mags.TryGetValue(raw,out mv)){ mag=mv.Item1; magAffix=mv.Item2; continue; }
				if(KRe.IsMatch(raw)){ mag=int.Parse(raw.Substring(1)); continue; }
				string m=raw.ToLowerInvariant();
				(string,string) sv;
				if(Styles.TryGetValue(m,out sv)){ dsep=sv.Item1; gsep=sv.Item2; continue; }
				if(CurModes.Contains(m)){ curMode=m; continue; }
			}
			bool neg=value<0; long a=neg?-value:value;
			// The magnitude divides the raw scaled value and truncates: money 1234500 with K
			// becomes 1234, printed as "12.34K".
			if(mag>0) a/=Pow10(mag);
			string frac="";
			string intStr;
			if(td.Decimals==0){
				// With no fraction digits but a scale above one, adding half the scale rounds half
				// up on the absolute value: money_no_coin 12350 gives (12350+50)/100 = 124.
				intStr=((td.Scale==1)?a:(a+td.Scale/2)/td.Scale).ToString(CultureInfo.InvariantCulture);
			}else{
				intStr=(a/td.Scale).ToString(CultureInfo.InvariantCulture);
				string fr=(a%td.Scale).ToString(CultureInfo.InvariantCulture);
				while(fr.Length<td.Decimals) fr="0"+fr; frac=fr;
			}
			string num=Group(intStr,gsep);
			if(frac.Length>0) num=num+dsep+frac;
			string core=num+td.Affix+magAffix;
			string text;
			switch(curMode){
				case "cur":        text=core+" "+currency; break;
				case "cur_first":  text=currency+" "+core; break;
				case "sym":        text=core+" "+SymbolOf(currency); break;
				// SymbolOf falls back to the currency code itself when no symbol is known;
				// sym_first puts the symbol against the number with no space.
				case "sym_first":  text=SymbolOf(currency)+core; break;
				default:           text=core; break;
			}
			return (neg?"-":"")+text;
		}

		// {tag} → value text.  cur: -> currency; value[:style] -> number.
		// Also accepts pt(ascii,div).
		static string RenderLegacy(string body, long value, string currency){
			int colon=body.IndexOf(':');
			string tag=((colon<0)?body:body.Substring(0,colon)).Trim().ToLowerInvariant();
			string style=colon<0?"":body.Substring(colon+1).Trim();
			if(tag=="cur" || tag=="currency") return currency;
			if(tag!="value") return "";
			if(style.Length==0) return value.ToString(CultureInfo.InvariantCulture);
			Match pt=PtRe.Match(style);
			if(!pt.Success) return value.ToString(CultureInfo.InvariantCulture);
			string divS=pt.Groups[1].Value;
			// "0.01" -> scale 100, "1" -> scale 1
			int dot=divS.IndexOf('.');
			// Only the count of digits after the dot matters: "0.01" gives scale 100, so -12345
			// prints "-123.45" with comma grouping.
			int dec=dot<0?0:divS.Length-dot-1;
			long scale=Pow10(dec);
			bool neg=value<0; long a=neg?-value:value;
			string intStr=Group((a/scale).ToString(CultureInfo.InvariantCulture), ",");
			if(dec>0){ string fr=(a%scale).ToString(CultureInfo.InvariantCulture); while(fr.Length<dec) fr="0"+fr; intStr=intStr+"."+fr; }
			return (neg?"-":"")+intStr;
		}

		/// <summary>Format a scaled int value using the tokens in line.</summary>
		public static string Format(string line, long value, string currency=""){
			currency=currency??"";
			if(line==null || line.Trim().Length==0) return value.ToString(CultureInfo.InvariantCulture);
			string txt=TokenRe.Replace(line, match=>{
				string type=match.Groups[1].Value;
				string modsStr=match.Groups[2].Value;
				string[] mods=modsStr.Length==0?new string[0]:modsStr.Split(new []{':'},System.StringSplitOptions.RemoveEmptyEntries);
				return RenderToken(type,mods,value,currency) ?? match.Value;
			});
			// This pass runs after token expansion and replaces every brace pair; unknown tags
			// become empty text.
			return LegacyRe.Replace(txt, match=>RenderLegacy(match.Groups[1].Value,value,currency));
		}
	}
}
