/*
 * Drives a running site over HTTP as a signed-in user and checks the outcome directly in the MySQL
 * database with parameterized queries. xUnit makes a new instance for each test, so each test gets
 * its own sap_info row with a random six-digit account, and each test signs in itself. Reference
 * numbers are 12-character random tokens, so runs do not collide. Redirects are not followed, so a
 * 302 marks a successful post, and the handler's cookies carry the sign-in to the later requests
 * of the same test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace VfAccountApps.Tests
{
    // Each job through the site that start.sh started, as a person with a browser would do it.
    public class BudgetTests
    {
        static string Setting(string name, string value)
        {
            return Environment.GetEnvironmentVariable(name) ?? value;
        }

        static readonly string Db = "server=" + Setting("VFA_DB_HOST", "127.0.0.1") + ";port=" + Setting("VFA_DB_PORT", "3306")
            + ";database=vfa;user id=" + Setting("VFA_DB_USER", "vfa") + ";password=" + Setting("VFA_DB_PASSWORD", "vfa");

        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
        {
            BaseAddress = new Uri("http://127.0.0.1:" + Setting("VFA_PORT", "8080") + "/"),
            Timeout = TimeSpan.FromMinutes(3)
        };
        /// <summary>
        /// Next excludes its upper bound, so the account is 100000 to 999998: always six digits,
        /// which the page tests search for as text.
        /// </summary>
        readonly int sapInfoId, account = new Random().Next(100000, 999999);

        public BudgetTests()
        {
            // The INSERT yields no result set, so ExecuteScalar returns the value of
            // LAST_INSERT_ID() from the second statement.
            sapInfoId = Convert.ToInt32(Sql("INSERT INTO sap_info (account_sap, sap_description) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()",
                account, "Stationery"));
        }

        static object Sql(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(Db))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                // Values bind by position: the first is @p0, the second @p1.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        HttpResponseMessage SignIn(string password = "vfa-admin")
        {
            // %2fBudget decodes to /Budget, the Location the sign-in test expects after a correct
            // password.
            return Post("Account/LogOn?ReturnUrl=%2fBudget", new Dictionary<string, string> { { "userName", "admin" }, { "password", password } });
        }

        HttpResponseMessage Post(string path, Dictionary<string, string> form)
        {
            return client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
        }

        string Get(string path)
        {
            return client.GetStringAsync(path).Result;
        }

        static string Token()
        {
            // Takes the first 12 of the 32 hex digits of a new GUID.
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        Dictionary<string, string> Entry(string reference, string date = "2026-03-05")
        {
            return new Dictionary<string, string> {
                { "date", date }, { "sap_info_id", sapInfoId.ToString() }, { "unit", "Unit-1" }, { "reference_no", reference },
                { "section", "Cutting" }, { "description", "Paper" }, { "expense_amount", "10" }, { "budgeted_amount", "20" }, { "remark", "" } };
        }

        // Creates an entry through the site and returns its id.
        int Create(string reference, string date = "2026-03-05")
        {
            Assert.Equal(HttpStatusCode.Redirect, Post("Budget/Create", Entry(reference, date)).StatusCode);
            // Entry posts the section Cutting, so the saved reference is C followed by the token.
            return Convert.ToInt32(Sql("SELECT budget_info_id FROM budget_info WHERE reference_no = @p0", "C" + reference));
        }

        static long Count(string reference)
        {
            // The leading % matches whatever letter the site prepends, so a plain token counts its
            // row. MySQL returns COUNT(*) as a long.
            return (long)Sql("SELECT COUNT(*) FROM budget_info WHERE reference_no LIKE @p0", "%" + reference);
        }

        // The fields of the page's form as the browser would post them back.
        static Dictionary<string, string> Form(string html)
        {
            // The first alternative captures an input's name and value. The second captures a
            // select's name and the value of its selected option. Only one pair of groups matches
            // each time, so joining groups 1 and 3, and 2 and 4, gives the name and its value. A
            // repeated field name makes ToDictionary throw.
            return Regex.Matches(html, "<input[^>]* name=\"(\\w+)\"[^>]* value=\"([^\"]*)\"|name=\"(\\w+)\">(?:(?!</select>).)*?selected=\"selected\" value=\"([^\"]*)\"", RegexOptions.Singleline)
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value + m.Groups[3].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[4].Value));
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndAcceptsTheRightOne()
        {
            // Without the cookie, the index redirects to the sign-in page.
            Assert.Contains("/Account/LogOn", client.GetAsync("Budget").Result.Headers.Location.ToString());
            Assert.Contains("incorrect", SignIn("wrong").Content.ReadAsStringAsync().Result);
            Assert.Equal("/Budget", SignIn().Headers.Location.ToString());
            Assert.Contains("Create New", Get("Budget"));
        }

        [Fact]
        public void IndexOrdersByYearAndMonthDescendingThenByIdAndShowsEachAccount()
        {
            SignIn();
            string march = Token(), november = Token(), earlierMarch = Token();
            Create(march, "2026-03-05");
            Create(november, "2025-11-01");
            Create(earlierMarch, "2026-03-01");
            var html = Get("Budget");
            // Expected order: 2026-03-05 and then 2026-03-01, both in March with the lower id
            // first, and then 2025-11. The positions must already be ascending.
            var positions = new[] { march, earlierMarch, november }.Select(r => html.IndexOf("C" + r)).ToList();
            Assert.Equal(positions.OrderBy(p => p), positions);
            // Each row's text, up to its closing tr tag, must hold the account number.
            Assert.All(positions, p => Assert.Contains(account.ToString(), html.Substring(p, html.IndexOf("</tr>", p) - p)));
        }

        [Fact]
        public void DetailsShowsTheEntryAndItsAccount()
        {
            SignIn();
            var reference = Token();
            var html = Get("Budget/Details/" + Create(reference));
            Assert.Contains("C" + reference, html);
            Assert.Contains(account.ToString(), html);
        }

        [Fact]
        public void CreateSavesTheReferenceWithTheSectionsFirstLetter()
        {
            SignIn();
            var reference = Token();
            Assert.True(Create(reference) > 0);
            Assert.Equal(1, Count(reference));
        }

        [Fact]
        public void CreateRefusesADuplicateReferenceAndAnEmptyRequiredField()
        {
            SignIn();
            var reference = Token();
            Create(reference);
            var html = Post("Budget/Create", Entry(reference)).Content.ReadAsStringAsync().Result;
            Assert.Contains("Duplicate Reference No", html);
            Assert.Equal(1, Count(reference));

            var empty = Entry(Token());
            empty["description"] = "";
            html = Post("Budget/Create", empty).Content.ReadAsStringAsync().Result;
            Assert.Contains("field-validation-error", html);
            // This reference was never prefixed, but the LIKE pattern still finds any saved row.
            Assert.Equal(0, Count(empty["reference_no"]));
        }

        [Fact]
        public void EditSavesAChangeAndRefusesAReferenceHeldByAnother()
        {
            SignIn();
            string held = Token(), reference = Token();
            Create(held);
            var id = Create(reference);
            var entryDate = Sql("SELECT entry_date FROM budget_info WHERE budget_info_id = @p0", id);
            var form = Form(Get("Budget/Edit/" + id));
            form["description"] = "Toner";
            Assert.Equal(HttpStatusCode.Redirect, Post("Budget/Edit/" + id, form).StatusCode);
            // A second identical post must also redirect, so an entry's own reference is not taken
            // as a duplicate of itself.
            Assert.Equal(HttpStatusCode.Redirect, Post("Budget/Edit/" + id, form).StatusCode);
            Assert.Equal("Toner", Sql("SELECT description FROM budget_info WHERE budget_info_id = @p0", id));
            // Saving the form must leave entry_date as it was before the edit.
            Assert.Equal(entryDate, Sql("SELECT entry_date FROM budget_info WHERE budget_info_id = @p0", id));

            form["reference_no"] = "C" + held;
            Assert.Contains("Duplicate Reference No", Post("Budget/Edit/" + id, form).Content.ReadAsStringAsync().Result);
            // The refused edit leaves the entry still holding its own reference.
            Assert.Equal(1, Count(reference));
        }

        [Fact]
        public void DeleteRemovesTheEntryAfterConfirming()
        {
            SignIn();
            var reference = Token();
            var id = Create(reference);
            Assert.Contains("Are you sure", Get("Budget/Delete/" + id));
            // An empty form is enough to confirm the delete.
            Assert.Equal(HttpStatusCode.Redirect, Post("Budget/Delete/" + id, new Dictionary<string, string>()).StatusCode);
            Assert.Equal(0, Count(reference));
        }
    }
}
