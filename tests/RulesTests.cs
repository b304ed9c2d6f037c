/*
 * Checks two helpers with fixed data. TicketHelper.HasTicket reads a train's seat count field
 * named by a Seat's Code, and ChinaDate gives the lunar year, month and day of a Gregorian date.
 */
using System;
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Data;
using Galrinia.Train.Service;
using NUnit.Framework;

namespace Galrinia.Train.Tests
{
    [TestFixture]
    public class RulesTests
    {
        [Test]
        public void HasTicketOnlyForSomeOrAPositiveNumberOfTheSeatsClass()
        {
            // Seat counts are strings: a word, a number or dashes.
            QueryLeftNewDTOData train = new QueryLeftNewDTOData
            {
                queryLeftNewDTO = new QueryLeftNewDTO { swz_num = "无", zy_num = "有", ze_num = "4", rw_num = "--", yz_num = "0" }
            };
            // Per these asserts, "有" or a positive number means tickets, while "无", "--" and "0"
            // do not.
            Assert.IsTrue(TicketHelper.HasTicket(train, new Seat { Code = "zy_num" }));
            Assert.IsTrue(TicketHelper.HasTicket(train, new Seat { Code = "ze_num" }));
            Assert.IsFalse(TicketHelper.HasTicket(train, new Seat { Code = "swz_num" }));
            Assert.IsFalse(TicketHelper.HasTicket(train, new Seat { Code = "rw_num" }));
            Assert.IsFalse(TicketHelper.HasTicket(train, new Seat { Code = "yz_num" }));
        }

        [TestCase("2015-02-19", "乙未年", "正月", "初一")]
        [TestCase("2015-01-20", "甲午年", "腊月", "初一")]
        [TestCase("2015-03-13", "乙未年", "正月", "廿三")]
        [TestCase("2015-03-10", "乙未年", "正月", "二十")]
        [TestCase("2015-02-28", "乙未年", "正月", "初十")]
        [TestCase("2020-05-23", "庚子年", "闰四月", "初一")]
        [TestCase("2020-06-21", "庚子年", "五月", "初一")]
        [TestCase("2020-05-22", "庚子年", "四月", "三十")]
        public void ChinaDateGivesTheLunarYearMonthAndDay(string date, string year, string month, string day)
        {
            // ISO-style strings parse the same under any culture.
            DateTime dt = DateTime.Parse(date);
            // The cases cover a month's first day, a leap month and the thirtieth day before it.
            Assert.AreEqual(year + month + day, ChinaDate.GetYear(dt) + ChinaDate.GetMonth(dt) + ChinaDate.GetDay(dt));
        }
    }
}
