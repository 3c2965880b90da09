/*
 * Holds one delivery's details as public fields copied from the constructor arguments, with both
 * grade names trimmed. Its age is stored together with the moment it was set, so the Age getter
 * returns a value that keeps growing in whole seconds, and the sign of the stored age marks a
 * time-out.
 */
namespace RalvaTo {
using System;

internal class EZDelivery {
    // A negative age means it timed out.
    private int _age;
    public EZDelivery(int DeliveryID, int HoseID, short HoseNumber, int GradeID, String GradeName, String ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID, double VolumeETot, double Volume2ETot, double ValueETot) {
        // Assigning through the property stamps _ageSetDT; the constructor body runs after the
        // field initializers, so this timestamp replaces the default one.
        this.Age                = Age;
        _deliveryID             = DeliveryID;
        _hoseID                 = HoseID;
        _hoseNumber             = HoseNumber;
        _gradeID                = GradeID;
        // Trim is called on both names, so a null name throws here.
        _gradeName              = GradeName.Trim();
        _shortGradeName         = ShortGradeName.Trim();
        _priceLevel             = PriceLevel;
        _price                  = Price;
        _volume                 = Volume;
        _value                  = Value;
        _deliveryState          = DeliveryState;
        _deliveryType           = DeliveryType;
        _lockedBy               = LockedBy;
        _reservedBy             = ReservedBy;
        _completedDT            = CompletedDT;
        _attendantID            = AttendantID;
        _volumeETot             = VolumeETot;
        _volume2ETot            = Volume2ETot;
        _valueETot              = ValueETot;
    }
    public int _deliveryID;
    public int _hoseID;
    public short _hoseNumber;
    public int _gradeID;
    public String _gradeName;
    public String _shortGradeName;
    public short _priceLevel;
    public double _price;
    public double _volume;
    public double _value;
    public short _deliveryState;
    public short _deliveryType;
    public int _lockedBy;
    public int _reservedBy;
    public DateTime _ageSetDT = new DateTime(); // for calculating current age when needed
    public DateTime _completedDT = new DateTime();
    public int _attendantID;
    public double _volumeETot;
    public double _volume2ETot;
    public double _valueETot;
    
    public int Age {
        get {
            int age;
            DateTime now = DateTime.Now;
            // getting current time relative to the last time it was set
            age = Math.Abs(_age);
            // Adds the whole seconds elapsed since the setter ran, so age 5 set 12.7 seconds ago
            // reads 17.
            age += (int)((now.Ticks - _ageSetDT.Ticks) / TimeSpan.TicksPerSecond);
            // The absolute value keeps the result non-negative, e.g. a stored -30 read 10 seconds
            // later gives 40, so a time-out can only be seen through TimedOut.
            return age;
        }
        set {
            _ageSetDT = DateTime.Now;
            _age = value;
        }
    }

    public bool TimedOut() {
        // Reads the stored sign, not the elapsed time, so the result changes only when Age is set
        // again.
        return _age<0; 
        }
}
}
