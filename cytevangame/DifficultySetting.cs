/*
 * Holds a set of difficulty flags and converts them to and from one long bit field: set unpacks
 * the bits into fields, and get packs them back. The preset masks are compared with the packed
 * value to name the current preset, and choosing a preset unpacks its mask. Engine temperature
 * effects can only be on while complex engine management is on, and the two property setters keep
 * that rule.
 */
using System;
using System.Globalization;

namespace cytevan.game
{
  [Serializable]
  public class DifficultySetting
  {
    /// <summary>
    /// Preset bit patterns in the layout that set and get use.
    /// </summary>
    public static long REALISTIC_MASK = Int64.Parse("23FA7FFFF", NumberStyles.HexNumber);
    public static long EASY_MASK = Int64.Parse("00028000", NumberStyles.HexNumber);
    public static long NORMAL_MASK = Int64.Parse("1E86FCFF", NumberStyles.HexNumber);

    public bool Wind_N_Turbulence;
    public bool Flutter_Effect;
    public bool Stalls_N_Spins;
    public bool Blackouts_N_Redouts;
    /// <summary>
    /// Backing fields for the two linked properties below. Write them only through those
    /// properties, so that the rule between them holds.
    /// </summary>
    bool _Engine_Temperature_Effects;
    public bool Torque_N_Gyro_Effects;
    public bool Realistic_Landings;
    public bool Takeoff_N_Landing;
    public bool Cockpit_Always_On;
    public bool No_Outside_Views;
    public bool Head_Shake;
    public bool No_Icons;
    public bool Realistic_Gunnery;
    public bool Limited_Ammo;
    public bool Limited_Fuel;
    public bool Vulnerability;
    public bool No_Padlock;
    public bool Clouds;
    public bool No_Map_Icons;
    public bool AntropomorphicControl;
    public bool NoMinimapPath;
    bool _ComplexEManagement;
    public bool NoAutopilot;
    public bool NoReplacement;
    public bool NoSelect;
    public bool NoReplacementArmy;
    public bool Realistic_Bombing;
    public bool NoReplacementPlace;
    public bool NoSelectArmy;
    public bool NoCreate;
    public bool NoGroundControlTargets;

    /// <summary>
    /// Turning this on is ignored unless ComplexEManagement is already on, while turning it off
    /// always works. For example, with ComplexEManagement false, setting this to true leaves it
    /// false.
    /// </summary>
    public bool Engine_Temperature_Effects
    {
      get
      {
        return _Engine_Temperature_Effects;
      }
      set
      {
        if (value)
        {
          if (_ComplexEManagement)
          {
            _Engine_Temperature_Effects = true;
          }
        }
        else
        {
          _Engine_Temperature_Effects = false;
        }
      }
    }

    /// <summary>
    /// Turning this off also clears engine temperature effects, which keeps the rule that they
    /// depend on it.
    /// </summary>
    public bool ComplexEManagement
    {
      get
      {
        return _ComplexEManagement;
      }
      set
      {
        _ComplexEManagement = value;
        if (!value) _Engine_Temperature_Effects = false;
      }
    }

    /// <summary>
    /// set(-1) passes a value with every bit on, so every flag that set maps starts on before the
    /// view flags are cleared.
    /// </summary>
    public DifficultySetting()
    {
      set(-1);
      // we think those should be subjective one's preferences:
      Cockpit_Always_On = false;
      No_Icons = false;
      No_Outside_Views = false;
      No_Padlock = false;
      No_Map_Icons = false;
    }

    public bool isRealistic()
    {
      // Only bits 0 to 29 are compared: the mask's bits above them are not part of the preset test.
      return ((get() ^ REALISTIC_MASK) & 0x3FFFFFFF) == 0L;
    }

    /// <summary>
    /// Because &amp; binds tighter than ^, the state is first cut to bits 0 to 29 and must then
    /// match the mask exactly.
    /// </summary>
    public bool isNormal()
    {
      return (get() & 0x3FFFFFFF ^ NORMAL_MASK) == 0L;
    }

    public bool isEasy()
    {
      return (get() & 0x3FFFFFFF ^ EASY_MASK) == 0L;
    }

    /// <summary>
    /// True when the packed state matches none of the three presets.
    /// </summary>
    public bool isCustom()
    {
      return !isRealistic() && !isNormal() && !isEasy();
    }

    public void setRealistic()
    {
      set(REALISTIC_MASK);
    }

    public void setNormal()
    {
      set(NORMAL_MASK);
    }

    public void setEasy()
    {
      set(EASY_MASK);
    }

    /// <summary>
    /// Copies through the packed value, so only the flags that get writes are copied.
    /// </summary>
    public void set(DifficultySetting s)
    {
      set(s.get());
    }

    /// <summary>
    /// ComplexEManagement is set before Engine_Temperature_Effects because the latter's setter only
    /// accepts true once the former is on. In the other order, a state of 8388608 | 16 could leave
    /// engine temperature off. Bits 524288, 1048576, 4194304, 2^30 and 2^31 have no field and are
    /// ignored, and AntropomorphicControl is cleared whatever the state.
    /// </summary>
    public void set(long state)
    {
      Wind_N_Turbulence = (state & 1) != 0;
      Flutter_Effect = (state & 2) != 0;
      Stalls_N_Spins = (state & 4) != 0;
      Blackouts_N_Redouts = (state & 8) != 0;
      ComplexEManagement = (state & 8388608) != 0;
      Engine_Temperature_Effects = (state & 16) != 0;
      Torque_N_Gyro_Effects = (state & 32) != 0;
      Realistic_Landings = (state & 64) != 0;
      Takeoff_N_Landing = (state & 128) != 0;
      Cockpit_Always_On = (state & 256) != 0;
      No_Outside_Views = (state & 512) != 0;
      Head_Shake = (state & 1024) != 0;
      No_Icons = (state & 2048) != 0;
      Realistic_Gunnery = (state & 4096) != 0;
      Limited_Ammo = (state & 8192) != 0;
      Limited_Fuel = (state & 16384) != 0;
      Vulnerability = (state & 32768) != 0;
      No_Padlock = (state & 65536) != 0;
      Clouds = (state & 131072) != 0;
      No_Map_Icons = (state & 262144) != 0;
      AntropomorphicControl = false;
      NoMinimapPath = (state & 2097152) != 0;
      NoAutopilot = (state & 16777216) != 0;
      NoReplacement = (state & 33554432) != 0;
      NoSelect = (state & 67108864) != 0;
      NoReplacementArmy = (state & 134217728) != 0;
      Realistic_Bombing = (state & 268435456) != 0;
      NoReplacementPlace = (state & 536870912) != 0;
      // The flags from here on sit above bit 31, so their masks need long literals.
      NoSelectArmy = (state & 4294967296L) != 0;
      NoCreate = (state & 8589934592L) != 0;
      NoGroundControlTargets = (state & 17179869184L) != 0;
    }

    /// <summary>
    /// Packs the flags into the same bit positions that set reads, so set(get()) keeps every flag
    /// that set maps. AntropomorphicControl has no bit.
    /// </summary>
    public long get()
    {
      long state = 0;
      if (Wind_N_Turbulence) state |= 1;
      if (Flutter_Effect) state |= 2;
      if (Stalls_N_Spins) state |= 4;
      if (Blackouts_N_Redouts) state |= 8;
      if (Engine_Temperature_Effects) state |= 16;
      if (Torque_N_Gyro_Effects) state |= 32;
      if (Realistic_Landings) state |= 64;
      if (Takeoff_N_Landing) state |= 128;
      if (Cockpit_Always_On) state |= 256;
      if (No_Outside_Views) state |= 512;
      if (Head_Shake) state |= 1024;
      if (No_Icons) state |= 2048;
      if (Realistic_Gunnery) state |= 4096;
      if (Limited_Ammo) state |= 8192;
      if (Limited_Fuel) state |= 16384;
      if (Vulnerability) state |= 32768;
      if (No_Padlock) state |= 65536;
      if (Clouds) state |= 131072;
      if (No_Map_Icons) state |= 262144;
      if (NoMinimapPath) state |= 2097152;
      if (ComplexEManagement) state |= 8388608;
      if (NoAutopilot) state |= 16777216;
      if (NoReplacement) state |= 33554432;
      if (NoSelect) state |= 67108864;
      if (NoReplacementArmy) state |= 134217728;
      if (Realistic_Bombing) state |= 268435456;
      if (NoReplacementPlace) state |= 536870912;
      if (NoSelectArmy) state |= 4294967296L;
      if (NoCreate) state |= 8589934592L;
      if (NoGroundControlTargets) state |= 17179869184L;
      return state;
    }
  }
}
