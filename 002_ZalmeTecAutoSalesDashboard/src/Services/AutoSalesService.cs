/*
 * Answers the dashboard's queries from a read-only SQLite file. Each public method opens its own
 * connection through Open and gets the first day of the requested period from PeriodStart. It then
 * hands parameterized SQL to Read, which copies every row into a list before the connection is
 * disposed. Dates are stored as yyyy-MM-dd text, so the SQL compares them as strings.
 * GetReportData builds one FROM and WHERE clause and reuses it for three grouped queries, so the
 * chart and both rankings cover the same sales.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using ZalmeTec.AutoSalesDashboard.Models;

namespace ZalmeTec.AutoSalesDashboard.Services
{
    /// <summary>
    /// Reads dealers and sales from the SQLite file that ships with the program. Every period ends at
    /// the newest sale in the file, so the sample data does not age.
    /// </summary>
    public static class AutoSalesService
    {
        /// <summary>
        /// Open passes this string through DbVerifier.PrepareConnection. With Read Only set, no
        /// query here can change the file.
        /// </summary>
        private const string ConnectionString = "Data Source=~/AutoSales.db;Pooling=True;Read Only=True";
        private const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// A dealer with no sales in the twelve months still appears. The date test sits in the
        /// LEFT JOIN's ON clause, where a WHERE would drop the dealer's NULL row. TOTAL over no
        /// rows gives 0.0, so Percent is 0. For example, 250,000 out of 1,000,000 in total revenue
        /// gives 25.
        /// </summary>
        public static IEnumerable<Dealer> GetDealers()
        {
            using (var connection = Open())
            {
                // Percent is the dealer's percent of all revenue over twelve months.
                return Read(connection,
                    "SELECT d.Id, d.Name, d.Region, d.State, d.Longitude, d.Latitude, TOTAL(t.Price) * 100 / " +
                    "(SELECT TOTAL(Price) FROM Transactions WHERE Date >= @start) FROM Dealers d " +
                    "LEFT JOIN Transactions t ON t.DealerId = d.Id AND t.Date >= @start GROUP BY d.Id ORDER BY d.Name",
                    PeriodStart(connection, ReportPeriod.TwelveMonths), null,
                    reader => new Dealer
                    {
                        Id = reader.GetString(0),
                        Name = reader.GetString(1),
                        Region = reader.GetString(2),
                        State = reader.GetString(3),
                        Longitude = reader.GetDouble(4),
                        Latitude = reader.GetDouble(5),
                        Percent = reader.GetDouble(6)
                    });
            }
        }

        public static IEnumerable<Transaction> GetTransactions(ReportPeriod period)
        {
            using (var connection = Open())
            {
                return Read(connection,
                    "SELECT Date, DealerId, SalesPerson, CarModel, Price FROM Transactions WHERE Date >= @start ORDER BY Date",
                    PeriodStart(connection, period), null,
                    reader => new Transaction
                    {
                        Date = DateTime.ParseExact(reader.GetString(0), DateFormat, CultureInfo.InvariantCulture),
                        DealerId = reader.GetString(1),
                        SalesPerson = reader.GetString(2),
                        CarModel = reader.GetString(3),
                        Price = reader.GetDouble(4)
                    });
            }
        }

        public static ReportData GetReportData(MeasureType measure, ReportPeriod period, FilterType filterType, string filter)
        {
            // Revenue sums the prices, Volume counts the sales (TOTAL(1) counts rows as a real).
            var value = measure == MeasureType.Revenue ? "TOTAL(t.Price)" : "TOTAL(1)";
            // The inner join drops any sale whose DealerId matches no dealer. It also brings in
            // Region and State for the filters below.
            var from = " FROM Transactions t JOIN Dealers d ON d.Id = t.DealerId WHERE t.Date >= @start";
            // FilterType.All adds no condition, so the filter argument is ignored.
            switch (filterType)
            {
                case FilterType.ByRegion:
                    from += " AND d.Region = @filter";
                    break;
                case FilterType.ByState:
                    from += " AND d.State = @filter";
                    break;
                case FilterType.ByDealership:
                    from += " AND d.Id = @filter";
                    break;
            }
            // A week or a month is charted by day, longer periods by month.
            var time = period == ReportPeriod.Week || period == ReportPeriod.Month ? "t.Date" : "substr(t.Date, 1, 7)";

            using (var connection = Open())
            {
                // One start serves all three queries. For Week and Month the chart label is the
                // full day; otherwise it is the first seven characters, yyyy-MM, giving one point
                // per month.
                var start = PeriodStart(connection, period);
                // GROUP BY 1 and ORDER BY 1 refer to the first selected column, so the chart runs
                // in label order, which is time order for this text. The rankings sort by the
                // measure, largest first.
                return new ReportData
                {
                    Sales = Read(connection, "SELECT " + time + ", " + value + from + " GROUP BY 1 ORDER BY 1", start, filter,
                        reader => new PlotPoint { Label = reader.GetString(0), Value = reader.GetDouble(1) }),
                    SalesPeople = Read(connection, "SELECT t.SalesPerson, " + value + from + " GROUP BY 1 ORDER BY 2 DESC", start, filter,
                        reader => new SalesPersonPerformance { Name = reader.GetString(0), Sales = reader.GetDouble(1) }),
                    Products = Read(connection, "SELECT t.CarModel, " + value + from + " GROUP BY 1 ORDER BY 2 DESC", start, filter,
                        reader => new ProductPerformance { Model = reader.GetString(0), Sales = reader.GetDouble(1) })
                };
            }
        }

        /// <summary>
        /// The caller owns the returned connection and disposes it in a using block.
        /// </summary>
        private static SQLiteConnection Open()
        {
            var connection = new SQLiteConnection(DbVerifier.PrepareConnection(ConnectionString));
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The first day of the period that ends at the newest sale.
        /// </summary>
        private static string PeriodStart(SQLiteConnection connection, ReportPeriod period)
        {
            // The newest sale's date ends every period. With no sales, MAX gives NULL and this
            // line throws.
            using (var command = new SQLiteCommand("SELECT MAX(Date) FROM Transactions", connection))
            {
                var end = DateTime.ParseExact((string)command.ExecuteScalar(), DateFormat, CultureInfo.InvariantCulture);
                DateTime start;
                switch (period)
                {
                    case ReportPeriod.Week:
                        // Going seven days back and testing with >= keeps both ends, so Week spans
                        // eight calendar days.
                        start = end.AddDays(-7);
                        break;
                    case ReportPeriod.Month:
                        // AddMonths uses the last day of the month when the day does not exist
                        // there. The 31st less one month lands on the 30th of a 30-day month.
                        start = end.AddMonths(-1);
                        break;
                    case ReportPeriod.Quarter:
                        start = end.AddMonths(-3);
                        break;
                    case ReportPeriod.YearToDate:
                        // The period starts on the first day of the newest sale's year, so early
                        // in a year it holds only a few days.
                        start = new DateTime(end.Year, 1, 1);
                        break;
                    default:
                        start = end.AddMonths(-12);
                        break;
                }
                return start.ToString(DateFormat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Both parameters are bound for every query, whether the SQL uses them or not. Rows are
        /// copied into a new list, which is empty when nothing matches, before the reader and
        /// command close.
        /// </summary>
        private static List<T> Read<T>(SQLiteConnection connection, string sql, string start, string filter, Func<SQLiteDataReader, T> read)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@start", start);
                command.Parameters.AddWithValue("@filter", filter);
                using (var reader = command.ExecuteReader())
                {
                    var items = new List<T>();
                    while (reader.Read())
                    {
                        items.Add(read(reader));
                    }
                    return items;
                }
            }
        }
    }
}
