/*
 * Checks language codes, NumFormatFast and the Text lookup. Money values are passed in cents, so
 * 123456 prints as 1,234.56. Formats may use either brace tokens or legacy # tags. Text.Init loads
 * one translation file per code in the given order: an earlier code wins a shared key and a
 * missing file is skipped.
 */
using System;
using System.IO;
using org.ElvoMex.Core.Translation;
using SmartFormat.Core.Formatting;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TranslationTests
	{
		[Fact]
		public void LanguageCodes()
		{
			Assert.Equal("sv", SystemLanguage.Swedish.GetLanguageCode());
			Assert.Equal("zh-CN", SystemLanguage.Chinese.GetLanguageCode());
			Assert.Equal("unc", SystemLanguage.Unknown.GetLanguageCode());
		}

		[Fact]
		public void NumbersFormatByTokenAndLegacyTag()
		{
			Assert.Equal("Win: $1,234.56", NumFormatFast.Format("Win: #money:us:sym_first", 123456, "USD"));
			Assert.Equal("-1.234.567,89 EUR", NumFormatFast.Format("#money:eu:cur", -123456789, "EUR"));
			// With no currency code, K scales the cents: 123456789 is 1234567.89, and divided by
			// 1000 that prints as 1234.56K, cut off rather than rounded.
			Assert.Equal("1234.56K", NumFormatFast.Format("#money:K", 123456789));
			// 12350 cents is 123.50 rubles, printed with no decimals as 124.
			Assert.Equal("124 ₽", NumFormatFast.Format("#money_no_coin:sym", 12350, "RUB"));
			// The same 1250 prints as 12.50x through mult and as 12 through count:k2, and the
			// unknown option nope is ignored.
			Assert.Equal("12.50x 12", NumFormatFast.Format("#mult:nope #count:k2", 1250));
			// cur gives the currency code, pt(coin,0.01) scales 123456 to 1,234.56, and the
			// unknown token other becomes empty.
			Assert.Equal("USD 1,234.56 ", NumFormatFast.Format("{cur} {value:pt(coin,0.01)} {other}", 123456, "USD"));
			// A blank format prints the bare value.
			Assert.Equal("42", NumFormatFast.Format(" ", 42));
		}

		[Fact]
		public void TextsOfAnEarlierCodeWinAndFormatWithArgs()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Translations");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "xa.txt"), "app.hello=Hello {0}\napp.both=First\n");
			// CRLF line ends must load the same as LF ones.
			File.WriteAllText(Path.Combine(folder, "xb.txt"), "app.both=Second\r\napp.bye=Bye\r\n");
			// No file exists for "missing", so it is skipped; xa comes before xb, so its app.both
			// wins.
			Text.Init(new[] { "xa", "missing", "xb" });

			Assert.Equal("Hello Ann", Text.Get("app.hello", "Ann"));
			Assert.Equal(("First", "Bye"), (Text.Get("app.both"), Text.Get("app.bye")));
			// An unknown key comes back as itself, and the next line shows that arguments are
			// still formatted into it.
			Assert.Equal("app.none", Text.Get("app.none"));
			Assert.Equal("plain 5", Text.Get("plain {0}", 5));
			Assert.Equal(("Default 3", "First"), (Text.GetOrDefault("app.none", "Default {0}", 3), Text.GetOrDefault("app.both", "Default")));
			// GetFormat gives an empty string for the unknown app.none but returns plain
			// unchanged.
			Assert.Equal(("", "Bye", "plain"), (Text.GetFormat("app.none"), Text.GetFormat("app.bye"), Text.GetFormat("plain")));
			// An index past the given arguments throws instead of printing empty.
			Assert.Throws<FormattingException>(() => Text.Sf.Format("{1}", 0));

			// After the repository is cleared, the next access builds a new one.
			Text.Repository = null;
			Assert.NotNull(Text.Sf);
			Assert.NotNull(Text.Repository);
		}
	}
}
