/*
 * Keeps one SeatViewModel per map element name, the seat classes found, the chosen class, and the
 * selected and hovered seats, and reports changes through PropertyChanged. RegisterMapElements
 * must run first: every other lookup indexes the dictionary by name and throws
 * KeyNotFoundException for a name that was never registered. Choosing a class sets IsDisabled on
 * each registered seat, and SelectElement refuses a disabled seat.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infragistics.Controls.Maps;
using ZalmeTec.AirplaneSeatingChart.Models;

namespace ZalmeTec.AirplaneSeatingChart.ViewModels
{
    /// <summary>
    /// The view model of SeatingMapView: a seat view model a seat, the classes to choose from, and
    /// the selected and hovered seats.
    /// </summary>
    public class SeatingMapViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The choice that stands for all classes.
        /// </summary>
        public const string AllClasses = "All Classes";

        /// <summary>
        /// Keyed by element name. A later element with the same name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, SeatViewModel> _seats = new Dictionary<string, SeatViewModel>();
        /// <summary>
        /// AllClasses stays first. The other classes follow in the order their seats were
        /// registered.
        /// </summary>
        private readonly ObservableCollection<string> _seatClasses = new ObservableCollection<string> { AllClasses };
        private string _selectedClass = AllClasses;
        private SeatViewModel _selectedSeat;
        private SeatViewModel _hoveredSeat;

        public ObservableCollection<string> SeatClasses
        {
            get { return _seatClasses; }
        }

        /// <summary>
        /// Every seat outside the chosen class is disabled; the choice for all enables every seat.
        /// </summary>
        public string SelectedClass
        {
            get
            {
                return _selectedClass;
            }
            set
            {
                // Every set, even of the same value, recomputes all the seats and raises the
                // event. A seat already selected stays selected.
                _selectedClass = value;
                foreach (var seat in _seats.Values)
                {
                    // For example, with "Business" chosen, a seat of class "Economy" gets true.
                    // With AllClasses chosen, every seat gets false.
                    seat.IsDisabled = value != AllClasses && seat.SeatClass != value;
                }
                OnPropertyChanged("SelectedClass");
            }
        }

        public SeatViewModel SelectedSeat
        {
            get
            {
                return _selectedSeat;
            }
            // Changes only through SelectElement.
            private set
            {
                _selectedSeat = value;
                OnPropertyChanged("SelectedSeat");
            }
        }

        public SeatViewModel HoveredSeat
        {
            get
            {
                return _hoveredSeat;
            }
            private set
            {
                _hoveredSeat = value;
                OnPropertyChanged("HoveredSeat");
            }
        }

        public void RegisterMapElements(IEnumerable<MapElement> elements)
        {
            foreach (var element in elements)
            {
                // The TYPE text must name a SeatType member exactly, since Enum.Parse here is
                // case-sensitive; otherwise it throws ArgumentException. A seat registered after a
                // class is chosen stays enabled until SelectedClass is set again.
                var seat = new SeatViewModel(element.Name, element.GetProperty("CLASS").ToString(),
                    (SeatType)Enum.Parse(typeof(SeatType), element.GetProperty("TYPE").ToString()));
                _seats[seat.Name] = seat;
                if (!_seatClasses.Contains(seat.SeatClass))
                {
                    _seatClasses.Add(seat.SeatClass);
                }
            }
        }

        public SeatViewModel GetMapElementViewModel(string name)
        {
            return _seats[name];
        }

        /// <summary>
        /// A disabled seat cannot be selected.
        /// </summary>
        public void SelectElement(string name)
        {
            var seat = _seats[name];
            // A click on a disabled seat leaves the selection as it was and raises no event.
            if (!seat.IsDisabled)
            {
                SelectedSeat = seat;
            }
        }

        public void HoverElement(string name)
        {
            HoveredSeat = _seats[name];
        }

        public void UnhoverElement()
        {
            HoveredSeat = null;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local keeps an unsubscription between the check and the
            // call from leaving a null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
