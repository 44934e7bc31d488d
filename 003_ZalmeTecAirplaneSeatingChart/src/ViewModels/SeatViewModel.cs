using ZalmeTec.AirplaneSeatingChart.Models;

namespace ZalmeTec.AirplaneSeatingChart.ViewModels
{
    /// <summary>
    /// One seat of the map, read from its element's NAME, CLASS and TYPE fields.
    /// </summary>
    public class SeatViewModel
    {
        public SeatViewModel(string name, string seatClass, SeatType seatType)
        {
            Name = name;
            SeatClass = seatClass;
            SeatType = seatType;
        }

        public string Name { get; private set; }

        public string SeatClass { get; private set; }

        public SeatType SeatType { get; private set; }

        /// <summary>
        /// True while another class than the seat's is chosen.
        /// </summary>
        public bool IsDisabled { get; set; }
    }
}
