/*
 * Drives the Basic_Messages LINQ to SQL data context against the test database. One test inserts
 * five messages for a new user, then pages, updates and deletes them through separate contexts.
 * The other checks that a failing raw command comes back as a SqlException.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Basic_Messages;
using Xunit;

namespace Enterprise.Tests
{
    // LINQ to SQL against the SQL Server stand-in, through the platform's Basic_Messages map
    [Collection("Database")]
    public class MessagesTests
    {
        /// <summary>
        /// This is the shared Database fixture of the collection, injected by xUnit; only its
        /// ConnectionString is used.
        /// </summary>
        private readonly Database db;

        public MessagesTests(Database db)
        {
            this.db = db;
        }

        [Fact]
        public void MessagesAreInsertedPagedUpdatedAndDeleted()
        {
            Guid user = Guid.NewGuid();
            // This context uses the parameterless constructor while the later ones pass
            // db.ConnectionString; the reads below show that both reach the same rows.
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext())
            {
                for (int i = 0; i < 5; i++)
                {
                    // ValidTime grows by one day per message, which gives the page a fixed order.
                    dc.Basic_Message.InsertOnSubmit(new Basic_Message
                    {
                        ID = Guid.NewGuid(), UserID = user, UserName = "张三", Title = "通知" + i, Code = "C" + i,
                        Caption = "标题", Content = "内容", URL = "", Type = "Mail",
                        ValidTime = new DateTime(2026, 1, 1).AddDays(i), DisabledTime = new DateTime(2027, 1, 1)
                    });
                }
                dc.SubmitChanges();
            }
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext(db.ConnectionString))
            {
                // Descending ValidTime orders the titles 4, 3, 2, 1, 0, so Skip(1).Take(2) yields
                // 通知3 and 通知2.
                var page = dc.Basic_Message.Where(m => m.UserID == user).OrderByDescending(m => m.ValidTime).Skip(1).Take(2).ToList();
                Assert.Equal(new[] { "通知3", "通知2" }, page.Select(m => m.Title));
                page[0].Title = "已读";
                dc.Basic_Message.DeleteOnSubmit(page[1]);
                // One SubmitChanges writes both the tracked title change and the delete.
                dc.SubmitChanges();
            }
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext(db.ConnectionString))
            {
                // Of the five inserted messages, one was deleted, leaving 4.
                Assert.Equal(4, dc.Basic_Message.Count(m => m.UserID == user));
                Assert.Equal(1, dc.Basic_Message.Count(m => m.UserID == user && m.Title == "已读"));
            }
        }

        [Fact]
        public void AFailingStatementThrowsSqlException()
        {
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext(db.ConnectionString))
            {
                // ExecuteCommand sends the raw SQL; the server rejects the unknown column and its
                // message names it.
                SqlException e = Assert.Throws<SqlException>(() => dc.ExecuteCommand("update Basic_Messages set NoSuchColumn = 1"));
                Assert.Contains("NoSuchColumn", e.Message);
            }
        }
    }
}
