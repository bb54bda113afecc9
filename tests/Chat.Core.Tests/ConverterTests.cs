/*
 * Unit tests that push sample values through the app's value converters and compare the text,
 * numbers or flags they return. Every converter call goes through the Convert helpers, which
 * always pass the invariant culture and a target type of object. Date tests build local times and
 * turn them into Unix seconds with Unix, because those converters are fed seconds since the epoch
 * as a double. Several expected strings are built from DateTime.Now, so they hold on any day the
 * tests run. One test changes the static Settings.ShowHiddenOptions and restores it in a finally
 * block.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Chat.Core.Converters;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Chat.Core.Resources;
using Chat.Touch;
using Cirrious.CrossCore.Converters;
using Xunit;

namespace Chat.Core.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Two overloads are needed because the one-type and two-type MvxValueConverter bases are
        /// separate generic types, and both route to the untyped Convert.
        /// </summary>
        static object Convert<TFrom>(MvxValueConverter<TFrom> converter, object value, object parameter = null)
        {
            return converter.Convert(value, typeof(object), parameter, CultureInfo.InvariantCulture);
        }

        static object Convert<TFrom, TTo>(MvxValueConverter<TFrom, TTo> converter, object value, object parameter = null)
        {
            return converter.Convert(value, typeof(object), parameter, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// DateTimeOffset applies the machine's offset to a local time before counting seconds. For
        /// example, 18:48 local at UTC+2 is counted as 16:48 UTC.
        /// </summary>
        static double Unix(DateTime local)
        {
            return new DateTimeOffset(local).ToUnixTimeSeconds();
        }

        [Fact]
        public void BodyTextToOneLiner_DropsCarriageReturnsAndSpacesTabsAndNewLines()
        {
            // The expected text shows that each tab and each line break becomes a single space,
            // and that the ends are trimmed. The "\r" of "\r\n" adds nothing, so "Hello\r\nworld"
            // gives one space between the words.
            Assert.Equal("Hello world !", Convert(new BodyTextToOneLinerValueConverter(), "\tHello\r\nworld\t!\n"));
        }

        [Theory]
        [InlineData(true, 1f)]
        [InlineData(false, 0.5f)]
        public void BoolToFloat_PicksTrueThenFalseValueFromParameter(bool value, float expected)
        {
            // The parameter holds the true value, then the false value, split by a semicolon. So
            // "1;0.5" expects 1 for true and 0.5 for false.
            Assert.Equal(expected, Convert(new BoolToFloatValueConverter(), value, "1;0.5"));
        }

        [Fact]
        public void CollectionToCountDescription_PrependsLabel()
        {
            var contacts = new ObservableCollection<Contact> { new Contact(), new Contact() };

            // The parameter is a label placed in front of the collection's count, so two contacts
            // with "Members: " give "Members: 2".
            Assert.Equal("Members: 2", Convert(new CollectionToCountDescriptionValueConverter(), contacts, "Members: "));
        }

        [Fact]
        public void DateTimeSeparator_PicksFormByAgeAndYear()
        {
            var converter = new DateTimeSeparatorValueConverter();
            // The expected forms are: time only for today, weekday and time a few days back, day
            // and month weeks back, and day, month and two-digit year for an earlier year.
            var now = DateTime.Now;
            var today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 5, DateTimeKind.Local);
            // Going two years back always gives a different year, whatever today is. 23 Oct at
            // 18:48 then expects "23 Oct", the two-digit year and "6:48 PM".
            var older = new DateTime(now.Year - 2, 10, 23, 18, 48, 0, DateTimeKind.Local);

            Assert.Equal(today.ToString("h:mm tt", CultureInfo.InvariantCulture), Convert(converter, Unix(today)));
            Assert.Equal("23 Oct " + older.ToString("yy") + " 6:48 PM", Convert(converter, Unix(older)));

            var twoDaysAgo = now.AddDays(-2);
            // This case is checked only while the date stays in the current year, because crossing
            // into last year changes which form is expected.
            if (twoDaysAgo.Year == now.Year)
            {
                Assert.Equal(twoDaysAgo.ToString("ddd h:mm tt", CultureInfo.InvariantCulture), Convert(converter, Unix(twoDaysAgo)));
            }

            // Twenty days back expects day and month instead of the weekday, so the switch from
            // weekday to date lies between two and twenty days.
            var weeksAgo = now.AddDays(-20);
            if (weeksAgo.Year == now.Year)
            {
                Assert.Equal(weeksAgo.ToString("d MMM h:mm tt", CultureInfo.InvariantCulture), Convert(converter, Unix(weeksAgo)));
            }
        }

        [Fact]
        public void DateAndTimeFormats_ShowLocalTimeOfUnixTime()
        {
            // The Local kind makes Unix use the machine's offset, and the expected strings show
            // the same local wall time. So these assertions hold in any time zone.
            var when = new DateTime(2013, 10, 23, 18, 48, 5, DateTimeKind.Local);

            // The double space before "6" is part of the expected text for a one-digit hour.
            Assert.Equal("23 Oct  6:48:05 PM", Convert(new DateTimeValueConverter(), Unix(when)));
            Assert.Equal("Wednesday, Oct 23, 6:48 PM", Convert(new FullDateTimeValueConverter(), Unix(when)));
            Assert.Equal("Wed, Oct 23, 6:48 PM", Convert(new ChatMessageTimeValueConverter(), Unix(when)));
            // Passing true to the constructor expects the same text in upper case.
            Assert.Equal("WED, OCT 23, 6:48 PM", Convert(new ChatMessageTimeValueConverter(true), Unix(when)));
            // The parameter is put in front of the date as given, including its trailing space.
            Assert.Equal("Sent Wed, Oct 23, 6:48 PM", Convert(new PrefixDateTimeSeparatorValueConverter(), Unix(when), "Sent "));
        }

        /// <summary>
        /// A null parameter expects date and time together, and each named constant picks one part.
        /// Any other parameter expects an empty string. The time-only form keeps a leading zero
        /// ("06:48 PM"), unlike the combined form.
        /// </summary>
        [Theory]
        [InlineData(null, "Oct 03, 2013 6:48 PM")]
        [InlineData(ExtractDateOrTimeValueConverter.DateOnlyParameter, "Oct 03, 2013")]
        [InlineData(ExtractDateOrTimeValueConverter.TimeOnlyParameter, "06:48 PM")]
        [InlineData("Other", "")]
        public void ExtractDateOrTime_PicksPartByParameter(string parameter, string expected)
        {
            // This converter receives a DateTime rather than Unix seconds, so the kind is left
            // unspecified and the time comes back unshifted.
            var when = new DateTime(2013, 10, 3, 18, 48, 0);

            Assert.Equal(expected, Convert(new ExtractDateOrTimeValueConverter(), when, parameter));
        }

        [Fact]
        public void EnvironmentInfoVisibility_FollowsHiddenOptionsAndParameter()
        {
            var converter = new EnvironmentInfoVisibilityConverter();
            // ShowHiddenOptions is static and shared by every test, so the finally block restores
            // it even when an assertion fails.
            var saved = Settings.ShowHiddenOptions;
            try
            {
                // Any parameter inverts the answer. With hidden options on, no parameter gives
                // true and "x" gives false. With them off, the answers swap.
                Settings.ShowHiddenOptions = true;
                Assert.Equal(true, Convert(converter, LoginScreenType.EBLogin));
                Assert.Equal(false, Convert(converter, LoginScreenType.EBLogin, "x"));

                Settings.ShowHiddenOptions = false;
                Assert.Equal(false, Convert(converter, LoginScreenType.EBLogin));
                Assert.Equal(true, Convert(converter, LoginScreenType.EBLogin, "x"));
            }
            finally
            {
                Settings.ShowHiddenOptions = saved;
            }
        }

        /// <summary>
        /// Each row gives a type, a stored width and height, and the expected width for a normal
        /// width of 200, passed as the parameter. Plain Image and an ImageEx without a size expect
        /// 200. A tall 300×600 image expects 200 × 300 / 600 = 100. A 150×120 image, wider than
        /// tall, keeps its own 150.
        /// </summary>
        [Theory]
        [InlineData(ContentType.Image, 0, 0, 200)]
        [InlineData(ContentType.ImageEx, 300, 600, 100)]
        [InlineData(ContentType.ImageEx, 150, 120, 150)]
        [InlineData(ContentType.ImageEx, 0, 0, 200)]
        public void GetImageWidth_ScalesTallImagesToNormalWidth(ContentType type, int width, int height, double expected)
        {
            // The body carries the size as JSON. The Image row gets a zero size too but expects
            // 200 by type alone.
            var msg = new Message { ContentType = type, Body = "{\"width\":" + width + ",\"height\":" + height + "}" };

            Assert.Equal(expected, Convert(new GetImageWidthConverter(), msg, "200"));
        }

        [Fact]
        public void GetImageWidth_RejectsBadParameterAndNonImage()
        {
            var converter = new GetImageWidthConverter();

            // A parameter that isn't a number expects ArgumentException. A Text message expects
            // InvalidOperationException even with a valid width.
            Assert.Throws<ArgumentException>(() => Convert(converter, new Message { ContentType = ContentType.Image }, "wide"));
            Assert.Throws<InvalidOperationException>(() => Convert(converter, new Message { ContentType = ContentType.Text }, "200"));
        }

        [Theory]
        [InlineData(LoginScreenType.ResetPassword, LoginPlaceholderValueConverter.PasswordFieldParameter, "ResetPassword")]
        [InlineData(LoginScreenType.EBLogin, LoginPlaceholderValueConverter.PasswordFieldParameter, "Password")]
        [InlineData(LoginScreenType.OrgSearch, null, "OrgSearch")]
        [InlineData(LoginScreenType.ResetPassword, null, "Username")]
        public void LoginPlaceholder_PicksTextByScreenAndField(LoginScreenType type, string parameter, string resource)
        {
            // The expected text is read by reflection from the static LocalizedResources property
            // named "Login_Placeholder_" plus the row's resource, so the test follows the resource
            // file's current wording.
            var expected = typeof(LocalizedResources).GetProperty("Login_Placeholder_" + resource).GetValue(null);

            Assert.Equal(expected, Convert(new LoginPlaceholderValueConverter(), type, parameter));
        }

        [Fact]
        public void LoginPlaceholder_SsoFillsMemberTextWithParameter()
        {
            var converter = new LoginPlaceholderValueConverter();

            var withName = (string)Convert(converter, LoginScreenType.SSOLogin, "Acme");
            var without = (string)Convert(converter, LoginScreenType.SSOLogin);

            // The expected value is the member format filled with the parameter, with leading
            // spaces trimmed. A missing parameter counts as an empty name, and NotEqual confirms
            // the name really shows up.
            Assert.Equal(string.Format(LocalizedResources.Login_Placeholder_Member, "Acme").TrimStart(' '), withName);
            Assert.Equal(string.Format(LocalizedResources.Login_Placeholder_Member, "").TrimStart(' '), without);
            Assert.NotEqual(withName, without);
        }

        /// <summary>
        /// Screen types are flag sets, and the result is expected to be true when type and
        /// parameter share any flag. SSOLogin lies inside AllLoginPages, while OrgSearch lies
        /// outside NotOrgSearch.
        /// </summary>
        [Theory]
        [InlineData(LoginScreenType.SSOLogin, LoginScreenType.AllLoginPages, true)]
        [InlineData(LoginScreenType.OrgSearch, LoginScreenType.NotOrgSearch, false)]
        public void LoginVisibility_TrueWhenAnyFlagShared(LoginScreenType type, LoginScreenType parameter, bool expected)
        {
            Assert.Equal(expected, Convert(new LoginVisibilityConverter(), type, parameter));
        }

        [Fact]
        public void LoginVisibility_FalseForNonFlagParameter()
        {
            // The parameter must itself be a LoginScreenType value. The string "EBLogin" is not
            // parsed and expects false.
            Assert.Equal(false, Convert(new LoginVisibilityConverter(), LoginScreenType.EBLogin, "EBLogin"));
        }

        /// <summary>
        /// Ages move from "Just now" to seconds, minutes, hours and days, shown as whole units. For
        /// example, 130 s gives "2m ago" and 3 h 10 s gives "3h ago".
        /// </summary>
        [Theory]
        [InlineData(5, "Just now")]
        [InlineData(45, "45s ago")]
        [InlineData(130, "2m ago")]
        [InlineData(3 * 3600 + 10, "3h ago")]
        [InlineData(2 * 86400 + 10, "2d ago")]
        public void TimeAgo_PicksUnitByAge(int secondsAgo, string expected)
        {
            // The input is a UTC DateTime, not Unix seconds, and the age is measured from the
            // current time.
            Assert.Equal(expected, Convert(new TimeAgoValueConverter(), DateTime.UtcNow.AddSeconds(-secondsAgo)));
        }

        [Fact]
        public void TimeValue_FormatDateTime_TimeTodayWeekdayThisWeekElseDate()
        {
            // The expected forms are a lower-case am/pm time for today, the abbreviated weekday
            // for three days back, and month and day for the 2013 date.
            var today = DateTime.Now.Date;
            var thisMorning = today.AddHours(6).AddMinutes(5);
            var threeDaysAgo = today.AddDays(-3).AddHours(18);
            var old = new DateTime(2013, 10, 23, 18, 48, 0);

            Assert.Equal("6:05 am", TimeValueConverter.FormatDateTime(thisMorning));
            Assert.Equal(threeDaysAgo.ToString("ddd", CultureInfo.InvariantCulture), TimeValueConverter.FormatDateTime(threeDaysAgo));
            Assert.Equal("Oct 23", TimeValueConverter.FormatDateTime(old));
        }

        [Fact]
        public void InvertedBoolean_NegatesBothWays()
        {
            var converter = new InvertedBooleanConverter();

            Assert.Equal(false, Convert(converter, true));
            // ConvertBack is called directly because the helpers only wrap Convert. Passing false
            // expects true.
            Assert.Equal(true, converter.ConvertBack(false, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData(true, "Daily")]
        [InlineData(false, "Duration")]
        public void Timeframe_LabelsDailyOrDuration(bool value, string expected)
        {
            Assert.Equal(expected, Convert(new TimeframeValueConverter(), value));
        }

        /// <summary>
        /// "start" and "end" each pick a label pair, and the daily flag picks the second label of
        /// the pair. Any other parameter, such as "Begin", expects the parameter back unchanged.
        /// </summary>
        [Theory]
        [InlineData(false, "start", "Start")]
        [InlineData(true, "start", "Every day from")]
        [InlineData(false, "end", "End")]
        [InlineData(true, "end", "To")]
        [InlineData(true, "Begin", "Begin")]
        public void DailyBoolToLabel_PicksPairByParameter(bool daily, string parameter, string expected)
        {
            Assert.Equal(expected, Convert(new DailyBoolToLabelConverter(), daily, parameter));
        }

        /// <summary>
        /// A positive count is appended in parentheses, and zero leaves the label alone. A null
        /// parameter expects an empty string.
        /// </summary>
        [Theory]
        [InlineData(3, "Chats", "Chats (3)")]
        [InlineData(0, "Chats", "Chats")]
        [InlineData(-1, null, "")]
        public void UnreadCount_AppendsPositiveCount(int count, string parameter, string expected)
        {
            Assert.Equal(expected, Convert(new UnreadCountConverter(), count, parameter));
        }
    }
}
