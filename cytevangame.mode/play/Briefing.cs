/*
 * Models a briefing as a name, a description and an ordered slide list, where each slide is a file
 * and a caption, along with controls for the briefing's sound.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace cytevan.game.play
{
  public interface IBriefingSlide
  {
    String FileName { get; }
    String Caption { get; }
  }

  public interface IBriefing
  {
    String Name { get; }
    String Description { get; }
    List<IBriefingSlide> Slides { get; }

    bool isPlaySound();
    void startPlaySound();
    void stopPlaySound();
  }
}
