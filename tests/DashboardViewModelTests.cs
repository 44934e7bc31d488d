/*
 * Tests the dashboard view model end to end on the test thread: each test installs the static
 * PumpedContext, triggers loads or selections, then runs posted callbacks one at a time until
 * IsBusy clears or a Sales change is seen. Expected recomputes a report total from the view
 * model's own dealers and transactions for its current period and measure, and AssertReport
 * requires the three report collections to sum to it. The single Loop queue is shared by every
 * test, and later Select calls reuse the vm from an earlier one, so the tests rely on each read
 * returning the same view model.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZalmeTec.AutoSalesDashboard.Models;
using ZalmeTec.AutoSalesDashboard.Services;
using ZalmeTec.AutoSalesDashboard.ViewModels;

namespace ZalmeTec.Tests
{
    /// <summary>
    /// Drives the one view model that DashboardManager shares, through AutoSalesService and the
    /// SQLite file that ship with the dashboard. The workers report back through a loop that the
    /// test pumps, as the program's dispatcher does, so a load still runs until the loop is pumped.
    /// </summary>
    public class DashboardViewModelTests
    {
        /// <summary>
        /// Static, so one queue serves every test in the class; a callback one test leaves unrun is
        /// the next one another test's Next takes.
        /// </summary>
        private static readonly PumpedContext Loop = new PumpedContext();

        private static DashboardViewModel LoadedViewModel()
        {
            // Installed before the view model is read, so whatever it posts back lands in Loop
            // rather than on another thread.
            SynchronizationContext.SetSynchronizationContext(Loop);
            var vm = DashboardManager.ViewModel;
            // Returns without pumping if nothing is busy; otherwise a load that never posts back
            // fails the test after Next's twenty-second wait.
            Loop.RunUntil(() => !vm.IsBusy);
            return vm;
        }

        /// <summary>
        /// Makes a selection and pumps until the view model has set a new report.
        /// </summary>
        private static DashboardViewModel Select(Action<DashboardViewModel> select)
        {
            var vm = LoadedViewModel();
            var reported = false;
            // The |= keeps the flag true once a Sales change arrives, even if other property
            // changes follow it.
            PropertyChangedEventHandler handler = (sender, e) => reported |= e.PropertyName == "Sales";
            vm.PropertyChanged += handler;
            select(vm);
            // Stops at the first Sales change, so anything posted after it stays queued.
            Loop.RunUntil(() => reported);
            // Detached so handlers from earlier selections do not pile up on the shared view
            // model.
            vm.PropertyChanged -= handler;
            return vm;
        }

        /// <summary>
        /// The report's rule, worked out from the view model's twelve months of transactions.
        /// </summary>
        private static double Expected(DashboardViewModel vm, Func<Dealer, bool> dealers)
        {
            // Periods count back from the newest transaction, not from today: if the newest falls
            // on day 15 of month 5, Quarter starts on day 15 of month 2.
            var end = vm.Transactions.Max(t => t.Date);
            var start = vm.SelectedPeriod == ReportPeriod.Week ? end.AddDays(-7)
                : vm.SelectedPeriod == ReportPeriod.Month ? end.AddMonths(-1)
                : vm.SelectedPeriod == ReportPeriod.Quarter ? end.AddMonths(-3)
                : vm.SelectedPeriod == ReportPeriod.YearToDate ? new DateTime(end.Year, 1, 1)
                : end.AddMonths(-12);
            // The start date is inclusive, and transactions of dealers outside the filter are left
            // out.
            var ids = vm.Dealers.Where(dealers).Select(d => d.Id).ToList();
            var sales = vm.Transactions.Where(t => t.Date >= start && ids.Contains(t.DealerId)).ToList();
            // Revenue sums prices; the other measure counts transactions.
            return vm.SelectedMeasure == MeasureType.Revenue ? sales.Sum(t => t.Price) : sales.Count;
        }

        private static void AssertReport(DashboardViewModel vm, Func<Dealer, bool> dealers)
        {
            var expected = Expected(vm, dealers);
            // Rules out a selection with no sales, where all three zero sums would pass.
            Assert.True(expected > 0);
            // Six decimal places allow for rounding when the same prices are summed in a different
            // order.
            Assert.Equal(expected, vm.Sales.Sum(p => p.Value), 6);
            Assert.Equal(expected, vm.SalesPersonPerformance.Sum(p => p.Sales), 6);
            Assert.Equal(expected, vm.CarModelPerformance.Sum(p => p.Sales), 6);
        }

        private static string[] Crumbs(DashboardViewModel vm)
        {
            return vm.BreadCrumbs.Select(bc => bc.Text).ToArray();
        }

        [Fact]
        public void LoadsDealersTransactionsAndReportThenClearsBusy()
        {
            var vm = LoadedViewModel();

            Assert.False(vm.IsBusy);
            // Dealer shares must add up to one, to nine decimal places.
            Assert.Equal(1, vm.Dealers.Sum(d => d.Percent), 9);
            var newest = vm.Transactions.Max(t => t.Date);
            Assert.Equal(newest.AddMonths(-12), vm.Transactions.Min(t => t.Date));
            Assert.NotEmpty(vm.Sales);
            Assert.NotEmpty(vm.SalesPersonPerformance);
            Assert.NotEmpty(vm.CarModelPerformance);
        }

        [Fact]
        public void MapElementsGetTheShareOfTheirDealersAndZeroWithoutAny()
        {
            var vm = LoadedViewModel();
            // Nevada and Atlantis are names the test expects no dealer to have, so their values
            // must be zero.
            vm.RegisterMapStatesElements(new[] { "California", "Texas", "Nevada" });
            vm.RegisterMapRegionElements(new[] { "West", "South", "Atlantis" });

            // Registration order is kept in the map data.
            Assert.Equal(new[] { "California", "Texas", "Nevada" }, vm.MapStatesData.Select(x => x.Name));
            Assert.Equal(vm.Dealers.Where(d => d.State == "California").Sum(d => d.Percent), vm.MapStatesData.First().Value, 9);
            Assert.Equal(vm.Dealers.Where(d => d.State == "Texas").Sum(d => d.Percent), vm.MapStatesData.ElementAt(1).Value, 9);
            Assert.Equal(0, vm.MapStatesData.Last().Value);
            Assert.Equal(vm.Dealers.Where(d => d.Region == "West").Sum(d => d.Percent), vm.MapRegionsData.First().Value, 9);
            Assert.Equal(0, vm.MapRegionsData.Last().Value);
            // Ensures the equalities above do not all compare zeros.
            Assert.True(vm.MapStatesData.First().Value > 0 && vm.MapRegionsData.ElementAt(1).Value > 0);
        }

        [Fact]
        public void SelectionsNarrowTheReportAndTheRootCrumbBringsBackTheWhole()
        {
            var vm = Select(v =>
            {
                v.SelectedPeriod = ReportPeriod.TwelveMonths;
                v.SelectRegion("West");
            });
            Assert.Equal(new[] { "All Regions", "West" }, Crumbs(vm));
            AssertReport(vm, d => d.Region == "West");

            // Keeps checking the vm from the first Select, so the selections build on one another.
            Select(v => v.SelectState("West", "California"));
            Assert.Equal(new[] { "All Regions", "West", "California" }, Crumbs(vm));
            AssertReport(vm, d => d.State == "California");

            var dealer = vm.Dealers.First(d => d.State == "Texas");
            Select(v => v.SelectDealer(dealer.Id));
            // A dealer selected by id brings in its region and state crumbs as well.
            Assert.Equal(new[] { "All Regions", "South", "Texas", dealer.Name }, Crumbs(vm));
            Assert.Equal(dealer.Id, vm.BreadCrumbs.Last().Value);
            AssertReport(vm, d => d.Id == dealer.Id);

            // Clicking the root crumb drops every deeper crumb and reports on all dealers.
            Select(v => v.BreadCrumbClicked(v.BreadCrumbs[0]));
            Assert.Equal(new[] { "All Regions" }, Crumbs(vm));
            AssertReport(vm, d => true);
        }

        [Fact]
        public void PeriodAndMeasureChangeTheReport()
        {
            var vm = Select(v => v.SelectRegion("South"));
            // Covers every pair of measure and period; the first pair may already be the state the
            // view model holds.
            foreach (MeasureType measure in Enum.GetValues(typeof(MeasureType)))
            {
                foreach (ReportPeriod period in Enum.GetValues(typeof(ReportPeriod)))
                {
                    // Setting the measure and period they already have loads nothing.
                    if (vm.SelectedMeasure != measure || vm.SelectedPeriod != period)
                    {
                        // Without the guard above, this Select would wait for a Sales change that
                        // never comes and fail after twenty seconds.
                        Select(v =>
                        {
                            v.SelectedMeasure = measure;
                            v.SelectedPeriod = period;
                        });
                    }
                    AssertReport(vm, d => d.Region == "South");
                }
            }
        }

        [Fact]
        public void ASelectionMadeWhileALoadRunsIsTheOneTheReportEndsOn()
        {
            Select(v =>
            {
                v.SelectedPeriod = ReportPeriod.TwelveMonths;
                v.SelectRegion("West");
            });

            var vm = Select(v =>
            {
                v.SelectRegion("Northeast");
                // The Northeast load has ended on its worker but is not reported yet.
                var reportNortheast = Loop.Next();
                v.SelectState("Midwest", "Ohio");
                // The handler is already attached, so if this late callback set Sales, pumping
                // would stop at once; the assertions below hold only if the view model still ends
                // on Ohio's report.
                reportNortheast();
            });

            Assert.Equal("Ohio", vm.BreadCrumbs.Last().Text);
            AssertReport(vm, d => d.State == "Ohio");
        }

        [Fact]
        public void AFailedLoadStillClearsBusy()
        {
            SynchronizationContext.SetSynchronizationContext(Loop);
            var db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoSales.db");
            // With the database moved, every load fails; finally puts it back so later tests still
            // find it.
            File.Move(db, db + ".away");
            try
            {
                // A fresh view model is built rather than the one DashboardManager shares.
                var vm = new DashboardViewModel();
                // Dealers, transactions and the report each fail and report back once.
                for (var i = 0; i < 3; i++)
                {
                    Loop.Next()();
                }
                Assert.False(vm.IsBusy);
            }
            finally
            {
                File.Move(db + ".away", db);
            }
        }

        [Fact]
        public void DbVerifierRejectsAMissingFileNamingItsPath()
        {
            // xUnit's Assert.Throws requires exactly Exception, not a subclass of it.
            var error = Assert.Throws<Exception>(() =>
                DbVerifier.PrepareConnection("Data Source=~/Missing.db;Pooling=True;Read Only=True"));
            // The ~/ prefix must resolve to the program's base directory in the message.
            Assert.Contains(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Missing.db"), error.Message);
        }

        /// <summary>
        /// Runs what the workers post back on the test's own thread, one at a time.
        /// </summary>
        private sealed class PumpedContext : SynchronizationContext
        {
            /// <summary>
            /// A blocking collection lets worker threads post while the test thread waits in
            /// TryTake.
            /// </summary>
            private readonly BlockingCollection<Action> _posted = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                // Wraps the callback with its state; nothing runs until a caller of Next invokes
                // it.
                _posted.Add(() => d(state));
            }

            public Action Next()
            {
                Action next;
                // Bounds a hang: if no worker posts within twenty seconds, the test fails with
                // this message instead of blocking.
                Assert.True(_posted.TryTake(out next, TimeSpan.FromSeconds(20)), "nothing was posted back");
                return next;
            }

            public void RunUntil(Func<bool> done)
            {
                while (!done())
                {
                    // The condition is checked before each callback, so pumping stops right after
                    // the one that satisfies it.
                    Next()();
                }
            }
        }
    }
}
