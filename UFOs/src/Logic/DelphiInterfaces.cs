/*
 * COM views of the game's parameters, discs and bullets that native plugins work with. IDelphiDisc
 * gives only health and position, while IDelphiMyDisc adds speed, acceleration, cool down and the
 * commands to steer and shoot. Bullets are reached by count and index through the collection. No
 * method is marked PreserveSig, so native code sees each one as returning an HRESULT, with the
 * declared result as a trailing out argument.
 */
using System.Runtime.InteropServices;

namespace UFOs.Logic
{
    /// <summary>
    /// Handed to native plugins as COM interfaces; members must stay in this order, which is the
    /// order native code sees.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("86D21824-A48B-4732-A1D3-0C22F3448479")]
    public interface IDelphiParameters
    {
        float MAX_DISC_SPEED();
        float ACCELERATION();
        float BULLET_SPEED();
        float DISC_RADIUS();
        float TARGET_RADIUS();
        float TARGET_MAX_RADIUS();
        float BULLET_RADIUS();
        float ARENA_WIDTH();
        float ARENA_HEIGHT();
        float ELASTIC();
        int INITIAL_HEALTH();
        float COOL_DOWN();
        float MIN_TARGET_SPEED();
        float MAX_TARGET_SPEED();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9A1575BD-14A4-46E0-821F-B1F8CB775349")]
    public interface IDelphiDisc
    {
        int GetHealth();
        float GetPositionX();
        float GetPositionY();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4C1CD98E-E7A1-4270-BCAC-4F53BC2EACD7")]
    public interface IDelphiMyDisc
    {
        int GetHealth();
        float GetPositionX();
        float GetPositionY();
        float GetSpeedX();
        float GetSpeedY();
        bool GetAccelerationIsOn();
        float GetAccelerationAngle();
        void SetAccelerationOn(float angle);
        void SetAccelerationOff();
        float GetCoolDownTimer();
        bool Shoot(float angle);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B85F49E7-AA22-4BD2-8662-B389043C58F7")]
    public interface IDelphiBullet
    {
        float GetPositionX();
        float GetPositionY();
        float GetDirectionAngle();
        float GetSpeed();
        /// <summary>
        /// Ownership is asked against a disc interface rather than read from the bullet as a value.
        /// </summary>
        bool IsMine(IDelphiMyDisc disc);
    }

    /// <summary>
    /// A generic managed list cannot be exposed through COM, so bullets are read one by one, by
    /// count and index.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("06B2D8D5-4A91-47EB-8D91-F0C18168E16B")]
    public interface IDelphiBulletsCollection
    {
        int GetLength();
        IDelphiBullet Get(int i);
    }
}
