/*
 * Holds the game's user-visible texts in one in-memory table, keyed first by language and then by
 * a string key, and hands each text out through its own read-only property. The static constructor
 * fills the table once, before any member of the class is first used, and writes a separate
 * dictionary for each of the thirteen enum members. Each property reads the shared Current field
 * when it is called and looks its key up in that language's dictionary, so assigning Current
 * changes every later read at once. Some texts hold composite-format placeholders such as {0},
 * which the caller fills in.
 */
using System.Collections.Generic;

/// <summary>
/// A static class cannot be instantiated, so its only shared state is the Current field and the
/// translation table. Nothing is cached between reads, so each property access repeats two
/// dictionary lookups. A caller can read a text once and keep it, but the kept copy will not follow
/// a later change of Current and has to be read again after a switch.
/// </summary>
public static class Locale
{
    /// <summary>
    /// These languages are the keys of the outer table. Their numeric values follow declaration
    /// order from zero, so English is 0, German is 2 and Turkish is 12. Adding a member at the end
    /// keeps the existing numbers. Inserting one in the middle renumbers every member after it,
    /// which matters for any integer form of these values kept outside the running program.
    /// </summary>
    public enum Locales
    {
        /// <summary>
        /// English is 0, so it is also default(Locales). A Locales variable that was never assigned
        /// therefore selects the same dictionary as Current's initial value.
        /// </summary>
        English,
        /// <summary>
        /// Russian is 1. Its dictionary is filled second in the static constructor, but the order
        /// of filling does not affect lookups, because the outer dictionary is keyed by the enum
        /// value and not by position.
        /// </summary>
        Russian,
        German,
        French,
        Italian,
        Polish,
        Spanish,
        Czech,
        Portuguese,
        Romanian,
        Chinese,
        Japanese,
        /// <summary>
        /// Turkish is 12, the last member. An enum accepts any integer through a cast, so
        /// (Locales)13 is a legal value of this type. With no dictionary under that key, every
        /// property read would throw KeyNotFoundException on the outer lookup, before the text key
        /// is ever checked.
        /// </summary>
        Turkish
    }


    /// <summary>
    /// This is the selected language, and every getter reads it at call time. It is a plain public
    /// field with no validation and no change notification, so an assignment takes effect only on
    /// the next property read. Text a caller fetched earlier keeps the old language. Reading
    /// Current, or writing it, first triggers the static constructor, so the table is full before
    /// the new value is used.
    /// </summary>
    public static Locales Current = Locales.English;

    /// <summary>
    /// The outer table maps a language to a dictionary of key to text. readonly only stops the
    /// field from being reassigned; both the outer and the inner dictionaries stay writable by any
    /// code, so entries can be added or replaced at run time. This initializer runs before the body
    /// of the static constructor, so the table already exists, empty, when filling begins.
    /// </summary>
    public static readonly Dictionary<Locales, Dictionary<string, string> > translation = new Dictionary<Locales, Dictionary<string, string>>();

    /// <summary>
    /// This runs once per application domain, before the first access to any static member such as
    /// Locale.Menu or Locale.Current. Every entry is written with the indexer setter, which adds a
    /// missing key and silently replaces an existing one. A key written twice therefore keeps its
    /// last value instead of throwing ArgumentException as Dictionary.Add would. If an exception
    /// escapes here, the type becomes unusable and later accesses throw
    /// TypeInitializationException.
    /// </summary>
    static Locale()
    {
        // The English dictionary is created before any key is written into it. Each line below
        // indexes translation[Locales.English] again, which is one more outer lookup per line. The
        // inner dictionary uses the default string comparer, which is ordinal and case-sensitive,
        // so a lookup of menu would not find Menu. Because the comparison is ordinal, the process
        // culture has no effect on whether a key matches.
        translation[Locales.English] = new Dictionary<string, string>();
        // STEAM_ID holds a lowercase word here rather than a display text. Like any other key it
        // is exposed through a property of the same name, and nothing in this class interprets its
        // value.
        translation[Locales.English]["STEAM_ID"] = "english";
        // LocaleName is written in the language it names, so a list of languages can show each
        // option in its own script. To read another language's name without changing Current,
        // index the table directly: translation[Locales.German]["LocaleName"] gives Deutsch, and
        // translation[Locales.Russian]["LocaleName"] gives Русский.
        translation[Locales.English]["LocaleName"] = "English";
        translation[Locales.English]["Language"] = "Language";
        // Victory and Defeat are complete headline texts with no placeholders, so they can be
        // shown exactly as returned, with no call to string.Format.
        translation[Locales.English]["Victory"] = "Mission accomplished";
        translation[Locales.English]["Defeat"] = "Mission failed";
        // Briefing ends with a colon, so it is written to be followed by further text rather than
        // shown on its own. The colon is part of the stored string, and each language supplies its
        // own punctuation; the Chinese entry, for example, uses a full-width colon.
        translation[Locales.English]["Briefing"] = "Advanced objectives:";
        translation[Locales.English]["Menu"] = "Menu";
        translation[Locales.English]["Continue"] = "Continue";
        translation[Locales.English]["Restart"] = "Restart";
        // The key Begin holds the word Start. Keys and texts need not match, and callers reach
        // this text only through the Begin property or the literal key Begin.
        translation[Locales.English]["Begin"] = "Start";
        translation[Locales.English]["Finish"] = "Finish";
        translation[Locales.English]["Settings"] = "Settings";
        // Quit here and TooltipQuit below hold the same English word under separate keys. In
        // Turkish they differ, Çık against Çıkış, so changing the text of one key leaves the other
        // as it is.
        translation[Locales.English]["Quit"] = "Quit";
        translation[Locales.English]["MainMenu"] = "Main menu";
        // Passed and Failed are short status words with no placeholders. They are separate keys
        // from the longer Victory and Defeat sentences, and each language can word them
        // independently.
        translation[Locales.English]["Passed"] = "Achieved";
        translation[Locales.English]["Failed"] = "Failed";
        // The two DefeatLimiter messages are full sentences without placeholders, and each is read
        // through a property of the same name. Because there is no {0}, they cannot carry a value
        // such as a balance.
        translation[Locales.English]["DefeatLimiterZeroBalanceMessage"] = "You are bankrupt.";
        translation[Locales.English]["DefeatLimiterSpecialTrainCrashedMessage"] = "The special train crashed.";
        // {0} is a composite-format placeholder. Passing this text to string.Format with 500 gives
        // Earn at least 500. Calling string.Format with no argument throws FormatException,
        // because index 0 has nothing to fill it. Any currency sign or digit grouping comes from
        // the argument the caller supplies, not from this table. A literal brace added to a text
        // like this would have to be doubled, as {{ or }}, or formatting throws.
        translation[Locales.English]["LevelBonusCollectMoney"] = "Earn at least {0}.";
        translation[Locales.English]["LevelBonusSpendMoney"] = "Spend at least {0}.";
        translation[Locales.English]["LevelBonusNoCrashes"] = "Avoid train crashes.";
        // This is the plural form, with a count placeholder. The table stores one string per key
        // and has no plural rules, so the singular case has its own key on the next line, and the
        // caller chooses between the two. With 3 this gives Dispatch at least 3 additional trains.
        translation[Locales.English]["LevelBonusAdvancedTrains"] = "Dispatch at least {0} additional trains.";
        // This is the singular partner of the previous key and has no placeholder. string.Format
        // ignores surplus arguments, so formatting this text with a count of 1 returns it
        // unchanged instead of failing.
        translation[Locales.English]["LevelBonusAdvancedTrain"] = "Dispatch at least one additional train.";
        // This takes a count: formatting with 12 gives Build 12 or more track tiles.
        translation[Locales.English]["LevelBonusRailsPainted"] = "Build {0} or more track tiles.";
        translation[Locales.English]["LevelBonusNoRailsRemoving"] = "Do not destroy tracks.";
        translation[Locales.English]["LevelBonusNoTrainControl"] = "Do not stop trains.";
        translation[Locales.English]["LevelBonusNoWrongCities"] = "Do not allow a train to arrive at the wrong station.";
        // This takes a lower bound on the worth of destroyed objects: formatting with 300 gives
        // Destroy objects with total worth at least 300.
        translation[Locales.English]["LevelBonusDestroyObjects"] = "Destroy objects with total worth at least {0}.";
        // This is the upper-bound counterpart of the previous key: formatting with 300 gives Do
        // not destroy objects with total worth over 300. Both keys take exactly one value through
        // {0}.
        translation[Locales.English]["LevelBonusDoNotDestroyObjects"] = "Do not destroy objects with total worth over {0}.";
        // This text and the next two end without a full stop, unlike most LevelBonus texts above.
        // Text is returned exactly as stored, so punctuation differences reach the screen as they
        // are.
        translation[Locales.English]["LevelBonusNoPause"] = "Do not use pause";
        translation[Locales.English]["LevelBonusCrashes"] = "Blow up {0} trains";
        // The placeholder sits in the middle of the sentence: formatting with 3 gives Bring a
        // train to the wrong station 3 times. Using a placeholder instead of joining strings lets
        // each language put the number where its grammar needs it, as the Japanese and Turkish
        // blocks do when they start with {0}.
        translation[Locales.English]["LevelBonusWrongCities"] = "Bring a train to the wrong station {0} times";
        // The tooltip keys start here. Their English texts repeat those of ControlMode, BuildMode,
        // DemolitionMode and AddTrain further down, but the keys stay separate. A language can
        // therefore word a tooltip and a setting label differently, as Italian does by ending only
        // AddTrain with a full stop.
        translation[Locales.English]["TooltipControlButton"] = "Switch mode";
        translation[Locales.English]["TooltipBuildButton"] = "Build mode";
        translation[Locales.English]["TooltipDestroyButton"] = "Demolish mode";
        // This tooltip names the action of adding a train. Tutorial9 further down describes the
        // fee for sending a train early in its own sentence; the two are unrelated keys, and
        // neither has a placeholder for the amount.
        translation[Locales.English]["TooltipAddTrainButton"] = "Schedule an additional train";
        translation[Locales.English]["TooltipPauseButton"] = "Pause";
        translation[Locales.English]["TooltipResumeButton"] = "Resume";
        translation[Locales.English]["TooltipMenuButton"] = "Open menu";
        translation[Locales.English]["TooltipTimeSlider"] = "Game speed";
        translation[Locales.English]["TooltipExitButton"] = "Exit to menu";
        translation[Locales.English]["TooltipContinueButton"] = "Continue playing";
        translation[Locales.English]["TooltipRestartButton"] = "Restart level";
        translation[Locales.English]["TooltipQuit"] = "Quit";
        // \n is a line-feed character inside the string, so this tooltip holds two lines: a mode
        // name, then a short summary. Code that measures or wraps the text has to count this
        // break, and trimming or replacing it would join the two lines.
        translation[Locales.English]["TooltipClassic"] = "Standard Play mode.\nDispatch trains, complete extra objectives, avoid bankruptcy.";
        translation[Locales.English]["TooltipSandbox"] = "Sandbox Play mode with no money or fees involved.\nBuild your dream railroad.";
        translation[Locales.English]["Classic"] = "Classic";
        translation[Locales.English]["Sandbox"] = "Sandbox";
        translation[Locales.English]["SoundSettings"] = "Sound Settings";
        translation[Locales.English]["Effects"] = "Effects";
        translation[Locales.English]["Music"] = "Music";
        translation[Locales.English]["VideoSettings"] = "Video Settings";
        translation[Locales.English]["Resolution"] = "Resolution";
        // This pattern has two placeholders, {0} and {1}. string.Format with 1920 and 1080 gives
        // 1920 x 1080. With only one argument the call throws FormatException, because {1} has no
        // value. Each of the thirteen language blocks in this constructor stores this same
        // pattern.
        translation[Locales.English]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.English]["Quality"] = "Quality";
        translation[Locales.English]["InterfaceScale"] = "Interface Scale";
        translation[Locales.English]["ColorblindMode"] = "Colorblind mode";
        translation[Locales.English]["Fullscreen"] = "Fullscreen";
        translation[Locales.English]["Controls"] = "Controls";
        translation[Locales.English]["InvertZoom"] = "Invert zoom";
        translation[Locales.English]["ScrollSpeed"] = "Scroll speed";
        // This has the same English text as TooltipControlButton above but is a separate key with
        // its own property. Changing one text does not update the other.
        translation[Locales.English]["ControlMode"] = "Switch mode";
        translation[Locales.English]["BuildMode"] = "Build mode";
        translation[Locales.English]["DemolitionMode"] = "Demolish mode";
        translation[Locales.English]["AddTrain"] = "Schedule an additional train";
        // Pause here and TooltipPauseButton hold the same word in English but are read through
        // different properties. In Romanian both hold the same verb, while the Turkish texts
        // differ in form.
        translation[Locales.English]["Pause"] = "Pause";
        // SpeedUp and SpeedDown describe relative changes, while the next three keys name fixed
        // speeds. None of them has a placeholder, so any multiplier appears only as words or
        // digits inside each language's text, for example 2x Tempo in German.
        translation[Locales.English]["SpeedUp"] = "Speed Up";
        translation[Locales.English]["SpeedDown"] = "Slow Down";
        translation[Locales.English]["NormalSpeed"] = "Normal Speed";
        translation[Locales.English]["DoubleSpeed"] = "Double Speed";
        translation[Locales.English]["QuadSpeed"] = "Quadruple speed";
        // Options holds the same text as Menu in English. They are separate entries, so changing
        // one key's text leaves the other as it is.
        translation[Locales.English]["Options"] = "Menu";
        // These are the four quality labels. The three QualityiPad_ keys after QualityRecommended
        // repeat the Fastest, Good and Fantastic texts word for word in English.
        translation[Locales.English]["QualityFastest"] = "Fastest";
        translation[Locales.English]["QualityGood"] = "Good";
        translation[Locales.English]["QualityFantastic"] = "Fantastic";
        translation[Locales.English]["QualityRecommended"] = "Recommended";
        // QualityiPad_Low, QualityiPad_Medium and QualityiPad_High copy the texts of
        // QualityFastest, QualityGood and QualityFantastic. Each copy is still a separate entry,
        // so editing one text does not change its copy.
        translation[Locales.English]["QualityiPad_Low"] = "Fastest";
        translation[Locales.English]["QualityiPad_Medium"] = "Good";
        translation[Locales.English]["QualityiPad_High"] = "Fantastic";
        translation[Locales.English]["Apply"] = "Apply";
        // DeleteProgress names the action, while Delete on the next line holds the confirming word
        // Confirm. The key name Delete therefore does not match its English text.
        translation[Locales.English]["DeleteProgress"] = "Clear game progress";
        translation[Locales.English]["Delete"] = "Confirm";
        translation[Locales.English]["Cancel"] = "Cancel";
        // Tutorial1 to Tutorial13 are numbered keys, and each has its own property. No getter
        // takes a number. Code that wants the texts in order can build the key itself, for example
        // Tutorial plus 3, and index translation[Current] with it, getting KeyNotFoundException if
        // that number has no entry.
        translation[Locales.English]["Tutorial1"] = "Complete the track by dragging tracks from a green tile.";
        translation[Locales.English]["Tutorial2"] = "Track construction on occupied tiles costs more. Change your route by dragging the rails back";
        translation[Locales.English]["Tutorial3"] = "Create junctions and switches. Demolish redundant tracks, and objects that are in your way.";
        translation[Locales.English]["Tutorial4"] = "You can stop the train and reverse it, or start again.";
        translation[Locales.English]["Tutorial5"] = "Direct the trains to the stations of matching color.";
        // Tutorial5CB is an alternative text to Tutorial5, held under its own key. This table does
        // not decide which of the two is shown.
        translation[Locales.English]["Tutorial5CB"] = "Direct the train to the station with the matching letter.";
        // The line feed follows a space here, so the first line ends with a trailing space. That
        // space is part of the returned text.
        translation[Locales.English]["Tutorial6"] = "The sooner a train arrives at its destination, \nthe more money you earn.";
        translation[Locales.English]["Tutorial7"] = "Taxes are automatically paid \nat the end of every year.";
        translation[Locales.English]["Tutorial8"] = "Your primary objective is to complete \nthe mission without going bankrupt.";
        translation[Locales.English]["Tutorial9"] = "For a fee, you can send a train out early.";
        // This text is two short lines split by a line feed, the second of them an instruction to
        // click.
        translation[Locales.English]["Tutorial10"] = "Train standing by. \nClick to dispatch.";
        // Tutorial11 to Tutorial13 differ only in the colour word. There is one key per colour
        // rather than one pattern with a placeholder, so adding a colour means a new key in each
        // language block.
        translation[Locales.English]["Tutorial11"] = "Get the train to the blue town.";
        translation[Locales.English]["Tutorial12"] = "Get the train to the red town.";
        translation[Locales.English]["Tutorial13"] = "Get the train to the yellow town.";
        // This text has no placeholder, so it cannot show the missing amount. A caller that wants
        // the amount has to add it outside this text.
        translation[Locales.English]["NotEnoughFunds"] = "Insufficient funds";
        // Bill carries the amount in {0}: formatting with 1200 gives Annual tax: 1200. The layout
        // differs between languages; the German entry spans several lines, so code around it
        // cannot assume one line.
        translation[Locales.English]["Bill"] = "Annual tax: {0}";
        // The English text has no trailing dots. Several other languages store dots or an ellipsis
        // in the text itself, so a caller that appended its own dots would double them there.
        translation[Locales.English]["Loading"] = "Loading";
        // This is one string holding twelve month abbreviations separated by a comma and a space,
        // and this table does not split it. Split(',') gives 12 parts, Jan first and Dec last,
        // with a leading space on all but the first, which Trim removes. The Chinese and Japanese
        // entries separate with bare commas, and Split(',') followed by Trim handles both forms.
        translation[Locales.English]["Months"] = "Jan, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec";
        // Despite the key name, the English text is a version label. Formatting with a version
        // string fills the {0} after the word Version, and the whole phrase is translated, so the
        // word before the value changes with Current.
        translation[Locales.English]["UsageDisclaimer"] = "Version {0}";
        // Level names use keys of the form level_G_N: five groups, 1 to 5, each with entries 1 to
        // 6, thirty keys in all. Both the keys and their properties are spelled by hand, so a
        // level with no key here makes its lookup throw KeyNotFoundException.
        translation[Locales.English]["level_1_1"] = "Lake";
        translation[Locales.English]["level_1_2"] = "Lighthouse";
        translation[Locales.English]["level_1_3"] = "Chateau";
        translation[Locales.English]["level_1_4"] = "Bridges";
        translation[Locales.English]["level_1_5"] = "Vesuvius";
        // The sixth entry of each group, here European random, names a random variant by its
        // English text. The same sixth position holds a random-variant name in groups 2 to 5.
        translation[Locales.English]["level_1_6"] = "European random";
        translation[Locales.English]["level_2_1"] = "Gold Rush";
        translation[Locales.English]["level_2_2"] = "Detroit";
        translation[Locales.English]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.English]["level_2_4"] = "Alaska";
        translation[Locales.English]["level_2_5"] = "Big Apple";
        translation[Locales.English]["level_2_6"] = "American random";
        translation[Locales.English]["level_3_1"] = "The two capitals";
        translation[Locales.English]["level_3_2"] = "Industrialization";
        translation[Locales.English]["level_3_3"] = "Rear";
        translation[Locales.English]["level_3_4"] = "The iron curtain";
        translation[Locales.English]["level_3_5"] = "Let's Go!";
        translation[Locales.English]["level_3_6"] = "Russian random";
        translation[Locales.English]["level_4_1"] = "Rice field";
        translation[Locales.English]["level_4_2"] = "Yamato";
        translation[Locales.English]["level_4_3"] = "Fujiyama";
        translation[Locales.English]["level_4_4"] = "Sapporo 72";
        translation[Locales.English]["level_4_5"] = "Tokyo";
        translation[Locales.English]["level_4_6"] = "Japanese random";
        translation[Locales.English]["level_5_1"] = "Rhine";
        translation[Locales.English]["level_5_2"] = "Achtung!";
        // \" escapes a double quote inside the C# literal, so the stored text begins with a quote
        // character and the literal does not end early.
        translation[Locales.English]["level_5_3"] = "\"Breitspurbahn\" project";
        translation[Locales.English]["level_5_4"] = "Berlin Wall";
        translation[Locales.English]["level_5_5"] = "Frankfurt Airport";
        // This is the last English key. The English block assigns every key that a property below
        // reads, in the same order, so while Current is English no getter throws
        // KeyNotFoundException.
        translation[Locales.English]["level_5_6"] = "German random";

        // This is the Russian dictionary. Its keys are written in the same order as in the English
        // block. Order has no effect, since lookups go by key, but it makes the blocks easy to
        // compare entry by entry.
        translation[Locales.Russian] = new Dictionary<string, string>();
        translation[Locales.Russian]["STEAM_ID"] = "russian";
        // LocaleName is in Cyrillic. C# strings are UTF-16, so non-Latin text is stored as
        // written, provided the compiler reads the source file in an encoding that keeps these
        // characters.
        translation[Locales.Russian]["LocaleName"] = "Русский";
        translation[Locales.Russian]["Language"] = "Язык";
        translation[Locales.Russian]["Victory"] = "Победа!";
        translation[Locales.Russian]["Defeat"] = "Поражение!";
        translation[Locales.Russian]["Briefing"] = "Дополнительные задания:";
        translation[Locales.Russian]["Menu"] = "Меню";
        translation[Locales.Russian]["Continue"] = "Продолжить";
        translation[Locales.Russian]["Restart"] = "Перезапустить";
        translation[Locales.Russian]["Begin"] = "Начать";
        translation[Locales.Russian]["Finish"] = "Завершить";
        translation[Locales.Russian]["Settings"] = "Настройки";
        translation[Locales.Russian]["Quit"] = "Выйти";
        translation[Locales.Russian]["MainMenu"] = "Главное меню";
        translation[Locales.Russian]["Passed"] = "Получено";
        translation[Locales.Russian]["Failed"] = "Провалено";
        translation[Locales.Russian]["DefeatLimiterZeroBalanceMessage"] = "Вы - банкрот!";
        translation[Locales.Russian]["DefeatLimiterSpecialTrainCrashedMessage"] = "Специальный поезд уничтожен";
        // This has the same {0} slot as the English entry but no closing full stop: formatting
        // with 500 gives Заработайте как минимум 500.
        translation[Locales.Russian]["LevelBonusCollectMoney"] = "Заработайте как минимум {0}";
        translation[Locales.Russian]["LevelBonusSpendMoney"] = "Потратьте как минимум {0}";
        translation[Locales.Russian]["LevelBonusNoCrashes"] = "Не допускайте аварий";
        // The number comes before the noun, and the noun form is fixed. The table has one string
        // per key and no plural selection, so this text does not change with the count.
        translation[Locales.Russian]["LevelBonusAdvancedTrains"] = "Доставьте как минимум {0} дополнительных поездов";
        translation[Locales.Russian]["LevelBonusAdvancedTrain"] = "Доставьте как минимум один дополнительный поезд";
        translation[Locales.Russian]["LevelBonusRailsPainted"] = "Постройте {0} сегментов путей";
        translation[Locales.Russian]["LevelBonusNoRailsRemoving"] = "Не удаляйте построенные пути";
        translation[Locales.Russian]["LevelBonusNoTrainControl"] = "Не останавливайте поезда";
        translation[Locales.Russian]["LevelBonusNoWrongCities"] = "Направляйте поезда только на соответствующие станции";
        translation[Locales.Russian]["LevelBonusDestroyObjects"] = "Удалите объектов на {0} или больше";
        translation[Locales.Russian]["LevelBonusDoNotDestroyObjects"] = "Не удаляйте объектов более чем на {0}";
        translation[Locales.Russian]["LevelBonusNoPause"] = "Не используйте паузу";
        translation[Locales.Russian]["LevelBonusCrashes"] = "Взорвать {0} поездов";
        translation[Locales.Russian]["LevelBonusWrongCities"] = "Направьте поезд не в ту станцию {0} раз";
        translation[Locales.Russian]["TooltipControlButton"] = "Режим переключения";
        translation[Locales.Russian]["TooltipBuildButton"] = "Режим постройки";
        translation[Locales.Russian]["TooltipDestroyButton"] = "Режим удаления";
        translation[Locales.Russian]["TooltipAddTrainButton"] = "Заказать дополнительный поезд";
        translation[Locales.Russian]["TooltipPauseButton"] = "Пауза";
        translation[Locales.Russian]["TooltipResumeButton"] = "Продолжить";
        translation[Locales.Russian]["TooltipMenuButton"] = "Открыть меню";
        translation[Locales.Russian]["TooltipTimeSlider"] = "Скорость игры";
        translation[Locales.Russian]["TooltipExitButton"] = "Выйти в меню";
        translation[Locales.Russian]["TooltipContinueButton"] = "Продолжить";
        translation[Locales.Russian]["TooltipRestartButton"] = "Перезапустить";
        translation[Locales.Russian]["TooltipQuit"] = "Выйти";
        // \n splits the mode name from the summary, as in the English tooltip, so this text also
        // renders as two lines.
        translation[Locales.Russian]["TooltipClassic"] = "Обычный режим игры.\nДоставляйте поезда, выполняйте задания, избегайте банкротства";
        translation[Locales.Russian]["TooltipSandbox"] = "Свободный режим игры без денег и штрафов.\nПостройте железную дорогу своей мечты!";
        translation[Locales.Russian]["Classic"] = "Классический";
        translation[Locales.Russian]["Sandbox"] = "Песочница";
        translation[Locales.Russian]["SoundSettings"] = "Настройки звука";
        translation[Locales.Russian]["Effects"] = "Эффекты";
        translation[Locales.Russian]["Music"] = "Музыка";
        translation[Locales.Russian]["VideoSettings"] = "Настройки экрана";
        translation[Locales.Russian]["Resolution"] = "Разрешение";
        translation[Locales.Russian]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Russian]["Quality"] = "Качество";
        translation[Locales.Russian]["InterfaceScale"] = "Масштаб интерфейса";
        translation[Locales.Russian]["ColorblindMode"] = "Режим для дальтоников";
        translation[Locales.Russian]["Fullscreen"] = "Полный экран";
        translation[Locales.Russian]["Controls"] = "Управление";
        translation[Locales.Russian]["InvertZoom"] = "Инвертировать колесико мыши";
        translation[Locales.Russian]["ScrollSpeed"] = "Скорость прокрутки";
        translation[Locales.Russian]["ControlMode"] = "Режим переключения";
        translation[Locales.Russian]["BuildMode"] = "Режим постройки";
        translation[Locales.Russian]["DemolitionMode"] = "Режим удаления";
        translation[Locales.Russian]["AddTrain"] = "Заказать дополнительный поезд";
        translation[Locales.Russian]["Pause"] = "Пауза";
        translation[Locales.Russian]["SpeedUp"] = "Увеличить скорость";
        translation[Locales.Russian]["SpeedDown"] = "Уменьшить скорость";
        translation[Locales.Russian]["NormalSpeed"] = "Нормальная скорость";
        translation[Locales.Russian]["DoubleSpeed"] = "Удвоенная скорость";
        translation[Locales.Russian]["QuadSpeed"] = "Четырехкратная скорость";
        translation[Locales.Russian]["Options"] = "Меню";
        translation[Locales.Russian]["QualityFastest"] = "Быстро";
        translation[Locales.Russian]["QualityGood"] = "Хорошо";
        translation[Locales.Russian]["QualityFantastic"] = "Красиво";
        translation[Locales.Russian]["QualityRecommended"] = "Рекомендуемое";
        translation[Locales.Russian]["QualityiPad_Low"] = "Быстро";
        translation[Locales.Russian]["QualityiPad_Medium"] = "Хорошо";
        translation[Locales.Russian]["QualityiPad_High"] = "Красиво";
        translation[Locales.Russian]["Apply"] = "Применить";
        translation[Locales.Russian]["DeleteProgress"] = "Удалить сохраненный прогресс";
        translation[Locales.Russian]["Delete"] = "Удалить";
        translation[Locales.Russian]["Cancel"] = "Отменить";
        translation[Locales.Russian]["Tutorial1"] = "Достройте путь, протянув рельсы из зеленой клетки";
        translation[Locales.Russian]["Tutorial2"] = "Строительство через занятые клетки - дороже. Корректируйте маршрут, возвращаясь назад";
        translation[Locales.Russian]["Tutorial3"] = "Стройте перекрестки и стрелки. Удаляйте ненужные пути и мешающие объекты";
        translation[Locales.Russian]["Tutorial4"] = "Поезд можно остановить, запустить заново или развернуть";
        translation[Locales.Russian]["Tutorial5"] = "Направляйте поезда в соответствующие по цвету станции";
        translation[Locales.Russian]["Tutorial5CB"] = "";
        translation[Locales.Russian]["Tutorial6"] = "Чем быстрее поезд попадает на станцию, тем больше денег он приносит";
        translation[Locales.Russian]["Tutorial7"] = "В конце года собираются налоги";
        translation[Locales.Russian]["Tutorial8"] = "Цель игры - не обанкротиться до конца уровня";
        translation[Locales.Russian]["Tutorial9"] = "Заказать платный дополнительный поезд";
        translation[Locales.Russian]["Tutorial10"] = "Поезд ждет!\nКликните, чтобы отправить";
        translation[Locales.Russian]["Tutorial11"] = "Доставьте поезд в синий город";
        translation[Locales.Russian]["Tutorial12"] = "Доставьте поезд в красный город";
        translation[Locales.Russian]["Tutorial13"] = "Доставьте поезд в желтый город";
        translation[Locales.Russian]["NotEnoughFunds"] = "Недостаточно денег";
        // The Russian Bill follows the English one-line layout: formatting with 1200 gives Годовой
        // налог: 1200.
        translation[Locales.Russian]["Bill"] = "Годовой налог: {0}";
        translation[Locales.Russian]["Loading"] = "Загрузка";
        // The month names here are lowercase and of varying length, for example март and июнь next
        // to янв, so a layout that assumes three characters per name would not fit them.
        // Split(',') followed by Trim still gives twelve names.
        translation[Locales.Russian]["Months"] = "янв, фев, март, апр, май, июнь, июль, авг, сент, окт, ноя, дек";
        translation[Locales.Russian]["UsageDisclaimer"] = "Версия {0}";
        translation[Locales.Russian]["level_1_1"] = "Озеро";
        translation[Locales.Russian]["level_1_2"] = "Маяк";
        translation[Locales.Russian]["level_1_3"] = "Шато";
        translation[Locales.Russian]["level_1_4"] = "Мосты";
        translation[Locales.Russian]["level_1_5"] = "Везувий";
        translation[Locales.Russian]["level_1_6"] = "Случайный европейский";
        translation[Locales.Russian]["level_2_1"] = "Золотая лихорадка";
        translation[Locales.Russian]["level_2_2"] = "Детройт";
        translation[Locales.Russian]["level_2_3"] = "Морская железная дорога";
        translation[Locales.Russian]["level_2_4"] = "Аляска";
        translation[Locales.Russian]["level_2_5"] = "Большое яблоко";
        translation[Locales.Russian]["level_2_6"] = "Случайный американский";
        translation[Locales.Russian]["level_3_1"] = "Две столицы";
        translation[Locales.Russian]["level_3_2"] = "Индустриализация";
        translation[Locales.Russian]["level_3_3"] = "Тыл";
        translation[Locales.Russian]["level_3_4"] = "Железный занавес";
        translation[Locales.Russian]["level_3_5"] = "Поехали!";
        translation[Locales.Russian]["level_3_6"] = "Случайный русский";
        translation[Locales.Russian]["level_4_1"] = "Рисовое поле";
        translation[Locales.Russian]["level_4_2"] = "Ямато";
        translation[Locales.Russian]["level_4_3"] = "Фудзияма";
        translation[Locales.Russian]["level_4_4"] = "Саппоро 72";
        translation[Locales.Russian]["level_4_5"] = "Tokyo";
        translation[Locales.Russian]["level_4_6"] = "Случайный японский";
        translation[Locales.Russian]["level_5_1"] = "Рейн";
        translation[Locales.Russian]["level_5_2"] = "Achtung!";
        // The quotes are escaped again. In this language the quoted name comes after the word for
        // project, so the quote characters sit in the middle and at the end of the string.
        translation[Locales.Russian]["level_5_3"] = "Проект \"Breitspurbahn\"";
        translation[Locales.Russian]["level_5_4"] = "Берлинская стена";
        translation[Locales.Russian]["level_5_5"] = "Аэропорт Франкфурта";
        // This is the last Russian entry. The key set matches the English block, so the getters
        // below find their keys while Current is Russian.
        translation[Locales.Russian]["level_5_6"] = "Случайный немецкий";


        // This is the German dictionary, filled with the same key names as the blocks above. It is
        // created fresh, so nothing is shared with another language's dictionary.
        translation[Locales.German] = new Dictionary<string, string>();
        translation[Locales.German]["STEAM_ID"] = "german";
        translation[Locales.German]["LocaleName"] = "Deutsch";
        translation[Locales.German]["Language"] = "Sprache";
        translation[Locales.German]["Victory"] = "Mission erfolgreich";
        translation[Locales.German]["Defeat"] = "Mission gescheitert";
        translation[Locales.German]["Briefing"] = "Experten-Ziele:";
        translation[Locales.German]["Menu"] = "Menü";
        translation[Locales.German]["Continue"] = "Fortsetzen";
        translation[Locales.German]["Restart"] = "Neustart";
        translation[Locales.German]["Begin"] = "Start";
        translation[Locales.German]["Finish"] = "Abschließen";
        translation[Locales.German]["Settings"] = "Einstellungen";
        translation[Locales.German]["Quit"] = "Beenden";
        translation[Locales.German]["MainMenu"] = "Hauptmenü";
        translation[Locales.German]["Passed"] = "Geschafft";
        translation[Locales.German]["Failed"] = "Verpasst";
        translation[Locales.German]["DefeatLimiterZeroBalanceMessage"] = "Du bist pleite.";
        translation[Locales.German]["DefeatLimiterSpecialTrainCrashedMessage"] = "Der Sonderzug ist verunglückt.";
        // Formatting with 500 gives Verdiene mindestens 500. The placeholder and the final full
        // stop sit where they do in English.
        translation[Locales.German]["LevelBonusCollectMoney"] = "Verdiene mindestens {0}.";
        // Here {0} sits inside the sentence, before the verb particle aus. This is another case
        // where a placeholder lets the word order differ from English.
        translation[Locales.German]["LevelBonusSpendMoney"] = "Gib mindestens {0} aus.";
        translation[Locales.German]["LevelBonusNoCrashes"] = "Vermeide Zugunglücke.";
        translation[Locales.German]["LevelBonusAdvancedTrains"] = "Setze mindestens {0} zusätzliche Züge ein.";
        // The singular text writes the count as the digit 1, while English spells it out. Neither
        // text has a placeholder.
        translation[Locales.German]["LevelBonusAdvancedTrain"] = "Setze mindestens 1 zusätzlichen Zug ein.";
        translation[Locales.German]["LevelBonusRailsPainted"] = "Kaufe mindestens {0} weitere Streckenteile.";
        translation[Locales.German]["LevelBonusNoRailsRemoving"] = "Zerstöre keine Schienen.";
        translation[Locales.German]["LevelBonusNoTrainControl"] = "Halte keine Züge auf.";
        translation[Locales.German]["LevelBonusNoWrongCities"] = "Lass nicht zu, dass ein Zug den falschen Bahnhof anfährt.";
        translation[Locales.German]["LevelBonusDestroyObjects"] = "Zerstöre Objekte im Gesamtwert von mindestens {0}.";
        translation[Locales.German]["LevelBonusDoNotDestroyObjects"] = "Bewahre Objekte im Gesamtwert von mindestens {0} vor der Zerstörung.";
        translation[Locales.German]["LevelBonusNoPause"] = "Ohne Pause";
        translation[Locales.German]["LevelBonusCrashes"] = "Jage {0} Züge in die Luft.";
        translation[Locales.German]["LevelBonusWrongCities"] = "Zug {0} Mal zum falschen Bahnhof geleitet.";
        translation[Locales.German]["TooltipControlButton"] = "Modus umschalten";
        translation[Locales.German]["TooltipBuildButton"] = "Baumodus";
        translation[Locales.German]["TooltipDestroyButton"] = "Abrissmodus";
        translation[Locales.German]["TooltipAddTrainButton"] = "Weiteren Zug einsetzen.";
        translation[Locales.German]["TooltipPauseButton"] = "Pause";
        translation[Locales.German]["TooltipResumeButton"] = "Fortfahren";
        translation[Locales.German]["TooltipMenuButton"] = "Menü öffnen";
        translation[Locales.German]["TooltipTimeSlider"] = "Spieltempo";
        translation[Locales.German]["TooltipExitButton"] = "Zurück zum Menü";
        translation[Locales.German]["TooltipContinueButton"] = "Spiel fortsetzen";
        translation[Locales.German]["TooltipRestartButton"] = "Level neu starten";
        translation[Locales.German]["TooltipQuit"] = "Beenden";
        translation[Locales.German]["TooltipClassic"] = "Standard-Spielmodus.\nZüge einsetzen, Extra-Ziele erreichen, Pleite vermeiden.";
        translation[Locales.German]["TooltipSandbox"] = "Freier Spielmodus ohne Geld oder Gebühren.\nErschaffe die Eisenbahn deiner Träume.";
        translation[Locales.German]["Classic"] = "Klassisch";
        translation[Locales.German]["Sandbox"] = "Freies Spiel";
        translation[Locales.German]["SoundSettings"] = "Sound-Einstellungen";
        translation[Locales.German]["Effects"] = "Effekte";
        translation[Locales.German]["Music"] = "Musik";
        translation[Locales.German]["VideoSettings"] = "Grafik-Einstellungen";
        translation[Locales.German]["Resolution"] = "Auflösung";
        translation[Locales.German]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.German]["Quality"] = "Qualität";
        translation[Locales.German]["InterfaceScale"] = "Oberflächenskalierung";
        translation[Locales.German]["ColorblindMode"] = "Modus für Farbenblinde";
        translation[Locales.German]["Fullscreen"] = "Vollbild";
        translation[Locales.German]["Controls"] = "Steuerung";
        translation[Locales.German]["InvertZoom"] = "Zoom umkehren";
        translation[Locales.German]["ScrollSpeed"] = "Scrolltempo";
        translation[Locales.German]["ControlMode"] = "Modus umschalten";
        translation[Locales.German]["BuildMode"] = "Baumodus";
        translation[Locales.German]["DemolitionMode"] = "Abrissmodus";
        translation[Locales.German]["AddTrain"] = "Weiteren Zug einsetzen.";
        translation[Locales.German]["Pause"] = "Pause";
        translation[Locales.German]["SpeedUp"] = "Erhöhen";
        translation[Locales.German]["SpeedDown"] = "Verringern";
        translation[Locales.German]["NormalSpeed"] = "Normales Tempo";
        // 2x and 4x are plain text, not format items, so formatting this string would return it
        // unchanged.
        translation[Locales.German]["DoubleSpeed"] = "2x Tempo";
        translation[Locales.German]["QuadSpeed"] = "4x Tempo";
        translation[Locales.German]["Options"] = "Menü";
        translation[Locales.German]["QualityFastest"] = "Schnell";
        translation[Locales.German]["QualityGood"] = "Gut";
        translation[Locales.German]["QualityFantastic"] = "Fantastisch";
        translation[Locales.German]["QualityRecommended"] = "Empfohlen";
        translation[Locales.German]["QualityiPad_Low"] = "Schnell";
        translation[Locales.German]["QualityiPad_Medium"] = "Gut";
        translation[Locales.German]["QualityiPad_High"] = "Fantastisch";
        translation[Locales.German]["Apply"] = "Übernehmen";
        translation[Locales.German]["DeleteProgress"] = "Spielfortschritt löschen";
        translation[Locales.German]["Delete"] = "Bestätigen";
        translation[Locales.German]["Cancel"] = "Abbrechen";
        translation[Locales.German]["Tutorial1"] = "Vollende das Schienennetz, indem du Schienen von einem grünen Feld aus verlegst.";
        translation[Locales.German]["Tutorial2"] = "Das Verlegen von Schienen auf bereits belegten Feldern ist teurer. Ändere die Route, indem du die Schienen wieder zurückziehst.";
        translation[Locales.German]["Tutorial3"] = "Platziere Gabelungen und Weichen. Reiße überflüssige Schienen und Objekte wieder ab, die dir im Weg sind.";
        translation[Locales.German]["Tutorial4"] = "Du kannst den Zug anhalten, umkehren oder erneut losfahren lassen.";
        translation[Locales.German]["Tutorial5"] = "Schicke die Züge zu Bahnhöfen der passenden Farben.";
        translation[Locales.German]["Tutorial5CB"] = "Schicke den Zug zum Bahnhof der passenden Farbe.";
        translation[Locales.German]["Tutorial6"] = "Je eher der Zug sein Ziel erreicht, \ndesto mehr Geld verdienst du.";
        translation[Locales.German]["Tutorial7"] = "Steuern werden automatisch \nam Ende des Jahres bezahlt.";
        translation[Locales.German]["Tutorial8"] = "Dein Hauptziel besteht darin, \ndie Mission abzuschließen, ohne Pleite zu gehen.";
        translation[Locales.German]["Tutorial9"] = "Gegen eine Gebühr kannst du schon früher einen Zug auf den Weg schicken.";
        translation[Locales.German]["Tutorial10"] = "Zug wartet. \nPer Klick losschicken.";
        translation[Locales.German]["Tutorial11"] = "Schicke den Zug zur blauen Stadt.";
        translation[Locales.German]["Tutorial12"] = "Schicke den Zug zur roten Stadt.";
        translation[Locales.German]["Tutorial13"] = "Schicke den Zug zur gelben Stadt.";
        translation[Locales.German]["NotEnoughFunds"] = "Nicht genug Geld";
        // The German Bill spans several lines: a heading, the amount alone on its own line, a line
        // of tildes, and a trailing line feed. Formatting with 1200 gives the heading, 1200 and
        // the tildes on three lines, followed by an empty fourth line. Space sized for the
        // one-line English text would need more height here.
        translation[Locales.German]["Bill"] = "Jährliche Steuer\n{0}\n~~~~~~~~\n";
        // Loading ends with a space and three dots, all part of the stored text. Other languages
        // differ: the French text ends in three dots with no space, and the Czech text in a single
        // ellipsis character.
        translation[Locales.German]["Loading"] = "Laden ...";
        // German uses Mär, Mai and Dez among its abbreviations. Split(',') followed by Trim gives
        // twelve names, Jan to Dez.
        translation[Locales.German]["Months"] = "Jan, Feb, Mär, Apr, Mai, Jun, Jul, Aug, Sep, Okt, Nov, Dez";
        translation[Locales.German]["UsageDisclaimer"] = "Version {0}";
        translation[Locales.German]["level_1_1"] = "See";
        translation[Locales.German]["level_1_2"] = "Leuchtturm";
        translation[Locales.German]["level_1_3"] = "Schloss";
        translation[Locales.German]["level_1_4"] = "Brücken";
        translation[Locales.German]["level_1_5"] = "Vesuv";
        // In this block, random variants are marked with a bracketed word after the region name,
        // and the brackets are part of the returned text.
        translation[Locales.German]["level_1_6"] = "Europa (Zufall)";
        translation[Locales.German]["level_2_1"] = "Goldrausch";
        translation[Locales.German]["level_2_2"] = "Detroit";
        translation[Locales.German]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.German]["level_2_4"] = "Alaska";
        translation[Locales.German]["level_2_5"] = "Big Apple";
        translation[Locales.German]["level_2_6"] = "USA (Zufall)";
        translation[Locales.German]["level_3_1"] = "Die zwei Hauptstädte";
        translation[Locales.German]["level_3_2"] = "Industrialisierung";
        translation[Locales.German]["level_3_3"] = "Hinter der Front";
        translation[Locales.German]["level_3_4"] = "Der Eiserne Vorhang";
        translation[Locales.German]["level_3_5"] = "Los geht's!";
        translation[Locales.German]["level_3_6"] = "UdSSR (Zufall)";
        translation[Locales.German]["level_4_1"] = "Reisfeld";
        translation[Locales.German]["level_4_2"] = "Yamato";
        translation[Locales.German]["level_4_3"] = "Fuji";
        translation[Locales.German]["level_4_4"] = "Sapporo 72";
        translation[Locales.German]["level_4_5"] = "Tokio";
        translation[Locales.German]["level_4_6"] = "Japan (Zufall)";
        translation[Locales.German]["level_5_1"] = "Rhein";
        translation[Locales.German]["level_5_2"] = "Achtung!";
        // The quotes around the project name are escaped, as in the English entry.
        translation[Locales.German]["level_5_3"] = "Projekt \"Breitspurbahn\"";
        translation[Locales.German]["level_5_4"] = "Berliner Mauer";
        translation[Locales.German]["level_5_5"] = "Flughafen Frankfurt/Main";
        translation[Locales.German]["level_5_6"] = "Deutschland (Zufall)";

        // This is the French dictionary, with the same key names as the blocks above.
        translation[Locales.French] = new Dictionary<string, string>();
        translation[Locales.French]["STEAM_ID"] = "french";
        translation[Locales.French]["LocaleName"] = "Français";
        translation[Locales.French]["Language"] = "Langue";
        translation[Locales.French]["Victory"] = "Mission accomplie";
        translation[Locales.French]["Defeat"] = "Échec de la mission";
        translation[Locales.French]["Briefing"] = "Objectifs avancés:";
        translation[Locales.French]["Menu"] = "Menu";
        translation[Locales.French]["Continue"] = "Continuer";
        translation[Locales.French]["Restart"] = "Recommencer";
        translation[Locales.French]["Begin"] = "Commencer";
        translation[Locales.French]["Finish"] = "Terminer";
        translation[Locales.French]["Settings"] = "Paramètres";
        translation[Locales.French]["Quit"] = "Quitter";
        translation[Locales.French]["MainMenu"] = "Menu principal";
        translation[Locales.French]["Passed"] = "Réussi";
        translation[Locales.French]["Failed"] = "Échec";
        translation[Locales.French]["DefeatLimiterZeroBalanceMessage"] = "Vous avez fait banqueroute\u00A0!";
        translation[Locales.French]["DefeatLimiterSpecialTrainCrashedMessage"] = "Le train spécial a eu un accident.";
        // Formatting with 500 gives Gagner au moins 500. The French objectives are in the
        // infinitive, which is purely a matter of the text.
        translation[Locales.French]["LevelBonusCollectMoney"] = "Gagner au moins {0}.";
        translation[Locales.French]["LevelBonusSpendMoney"] = "Dépenser au moins {0}.";
        translation[Locales.French]["LevelBonusNoCrashes"] = "Éviter les accidents de trains.";
        translation[Locales.French]["LevelBonusAdvancedTrains"] = "Mettre en circulation au moins {0} trains supplémentaires.";
        translation[Locales.French]["LevelBonusAdvancedTrain"] = "Mettre en circulation au moins 1 train supplémentaire.";
        translation[Locales.French]["LevelBonusRailsPainted"] = "Construire au moins {0} sections de voie.";
        translation[Locales.French]["LevelBonusNoRailsRemoving"] = "Ne détruire aucune voie.";
        translation[Locales.French]["LevelBonusNoTrainControl"] = "N'arrêter aucun train.";
        translation[Locales.French]["LevelBonusNoWrongCities"] = "Aucun train ne doit arriver dans la mauvaise gare.";
        // The placeholder is followed by d'objets. The apostrophe needs no escaping in a C# string
        // literal, unlike a double quote.
        translation[Locales.French]["LevelBonusDestroyObjects"] = "Détruire pour au moins {0} d'objets.";
        translation[Locales.French]["LevelBonusDoNotDestroyObjects"] = "Ne pas détruire pour plus de {0} d'objets.";
        translation[Locales.French]["LevelBonusNoPause"] = "Ne pas utiliser la pause";
        translation[Locales.French]["LevelBonusCrashes"] = "Faire exploser {0} trains";
        translation[Locales.French]["LevelBonusWrongCities"] = "Mener un train à la mauvaise gare {0} fois";
        translation[Locales.French]["TooltipControlButton"] = "Mode Aiguillage";
        translation[Locales.French]["TooltipBuildButton"] = "Mode Construction";
        translation[Locales.French]["TooltipDestroyButton"] = "Mode Démolition";
        translation[Locales.French]["TooltipAddTrainButton"] = "Programmer un train supplémentaire";
        translation[Locales.French]["TooltipPauseButton"] = "Pause";
        translation[Locales.French]["TooltipResumeButton"] = "Reprendre";
        translation[Locales.French]["TooltipMenuButton"] = "Ouvrir le menu";
        translation[Locales.French]["TooltipTimeSlider"] = "Vitesse du jeu";
        translation[Locales.French]["TooltipExitButton"] = "Retour au menu";
        translation[Locales.French]["TooltipContinueButton"] = "Continuer à jouer";
        translation[Locales.French]["TooltipRestartButton"] = "Recommencer ce niveau";
        translation[Locales.French]["TooltipQuit"] = "Quitter";
        // \n splits the heading from the summary here too, so this tooltip renders as two lines
        // like its English counterpart.
        translation[Locales.French]["TooltipClassic"] = "Mode standard\nMettez en circulation des trains, atteignez les objectifs bonus, évitez la banqueroute.";
        translation[Locales.French]["TooltipSandbox"] = "Mode bac à sable (sans argent ni frais)\nConstruisez la voie ferrée de vos rêves.";
        translation[Locales.French]["Classic"] = "Classique";
        translation[Locales.French]["Sandbox"] = "Bac à sable";
        translation[Locales.French]["SoundSettings"] = "Configuration audio";
        translation[Locales.French]["Effects"] = "Effets";
        translation[Locales.French]["Music"] = "Musique";
        translation[Locales.French]["VideoSettings"] = "Configuration vidéo";
        translation[Locales.French]["Resolution"] = "Résolution";
        translation[Locales.French]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.French]["Quality"] = "Qualité";
        translation[Locales.French]["InterfaceScale"] = "Taille de l'interface";
        translation[Locales.French]["ColorblindMode"] = "Mode daltonien";
        translation[Locales.French]["Fullscreen"] = "Plein écran";
        translation[Locales.French]["Controls"] = "Commandes";
        translation[Locales.French]["InvertZoom"] = "Inverser le zoom";
        translation[Locales.French]["ScrollSpeed"] = "Vitesse de défilement";
        translation[Locales.French]["ControlMode"] = "Mode Aiguillage";
        translation[Locales.French]["BuildMode"] = "Mode Construction";
        translation[Locales.French]["DemolitionMode"] = "Mode Démolition";
        translation[Locales.French]["AddTrain"] = "Programmer un train supplémentaire";
        translation[Locales.French]["Pause"] = "Pause";
        translation[Locales.French]["SpeedUp"] = "Accélérer";
        translation[Locales.French]["SpeedDown"] = "Ralentir";
        translation[Locales.French]["NormalSpeed"] = "Vitesse normale";
        translation[Locales.French]["DoubleSpeed"] = "Double vitesse";
        translation[Locales.French]["QuadSpeed"] = "Quadruple vitesse";
        translation[Locales.French]["Options"] = "Menu";
        translation[Locales.French]["QualityFastest"] = "Plus rapide";
        translation[Locales.French]["QualityGood"] = "Bonne";
        translation[Locales.French]["QualityFantastic"] = "Fantastique";
        translation[Locales.French]["QualityRecommended"] = "Recommandée";
        translation[Locales.French]["QualityiPad_Low"] = "Plus rapide";
        translation[Locales.French]["QualityiPad_Medium"] = "Bonne";
        translation[Locales.French]["QualityiPad_High"] = "Fantastique";
        translation[Locales.French]["Apply"] = "Appliquer";
        translation[Locales.French]["DeleteProgress"] = "Réinitialiser la progression du jeu";
        translation[Locales.French]["Delete"] = "Confirmer";
        translation[Locales.French]["Cancel"] = "Annuler";
        translation[Locales.French]["Tutorial1"] = "Complétez la voie en tirant des voies depuis une case verte.";
        translation[Locales.French]["Tutorial2"] = "La construction de voie sur des cases occupées coûte plus cher. Modifiez votre itinéraire en rebroussant chemin.";
        translation[Locales.French]["Tutorial3"] = "Créez des jonctions et des aiguillages. Démolissez les voies redondantes et les objets gênants.";
        translation[Locales.French]["Tutorial4"] = "Vous pouvez arrêter le train et le retourner, ou bien recommencer.";
        translation[Locales.French]["Tutorial5"] = "Dirigez les trains vers les gares de la même couleur.";
        translation[Locales.French]["Tutorial5CB"] = "Dirigez le train vers la gare portant la même lettre.";
        // Here the line feed comes right after the comma, with no space before it. The English
        // text instead leaves a trailing space at the end of the first line.
        translation[Locales.French]["Tutorial6"] = "Plus vite un train arrive à destination,\nplus vous gagnez d'argent.";
        translation[Locales.French]["Tutorial7"] = "Les taxes sont payées automatiquement\nau terme de chaque année.";
        // Here a space follows the line feed, so the second line starts with a space that is part
        // of the returned text.
        translation[Locales.French]["Tutorial8"] = "Votre objectif principal consiste à terminer\n la mission sans faire banqueroute.";
        translation[Locales.French]["Tutorial9"] = "Payez des frais pour faire partir un train en avance.";
        translation[Locales.French]["Tutorial10"] = "Train en attente.\nCliquez pour le mettre en circulation.";
        translation[Locales.French]["Tutorial11"] = "Amenez le train jusqu'à la ville bleue.";
        translation[Locales.French]["Tutorial12"] = "Amenez le train jusqu'à la ville rouge.";
        translation[Locales.French]["Tutorial13"] = "Amenez le train jusqu'à la ville jaune.";
        translation[Locales.French]["NotEnoughFunds"] = "Fonds insuffisants";
        // The French Bill keeps the amount on the same line: formatting with 1200 gives Taxes
        // annuelles: 1200.
        translation[Locales.French]["Bill"] = "Taxes annuelles: {0}";
        translation[Locales.French]["Loading"] = "Chargement...";
        // The abbreviations include accented names such as Fév and Déc. Split(',') followed by
        // Trim gives twelve names.
        translation[Locales.French]["Months"] = "Jan, Fév, Mar, Avr, Mai, Jun, Jul, Aoû, Sep, Oct, Nov, Déc";
        translation[Locales.French]["UsageDisclaimer"] = "Version {0}";
        translation[Locales.French]["level_1_1"] = "Lac";
        translation[Locales.French]["level_1_2"] = "Phare";
        translation[Locales.French]["level_1_3"] = "Château";
        translation[Locales.French]["level_1_4"] = "Ponts";
        translation[Locales.French]["level_1_5"] = "Vésuve";
        translation[Locales.French]["level_1_6"] = "Europe - Aléatoire";
        translation[Locales.French]["level_2_1"] = "Ruée vers l'or";
        translation[Locales.French]["level_2_2"] = "Detroit";
        translation[Locales.French]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.French]["level_2_4"] = "Alaska";
        translation[Locales.French]["level_2_5"] = "La Grosse Pomme";
        translation[Locales.French]["level_2_6"] = "Amérique - Aléatoire";
        translation[Locales.French]["level_3_1"] = "Les deux capitales";
        translation[Locales.French]["level_3_2"] = "Industrialisation";
        translation[Locales.French]["level_3_3"] = "Arrière";
        translation[Locales.French]["level_3_4"] = "Le rideau de fer";
        translation[Locales.French]["level_3_5"] = "Décollage";
        translation[Locales.French]["level_3_6"] = "Russie - Aléatoire";
        translation[Locales.French]["level_4_1"] = "Champ de riz";
        translation[Locales.French]["level_4_2"] = "Yamato";
        translation[Locales.French]["level_4_3"] = "Fujiyama";
        translation[Locales.French]["level_4_4"] = "Sapporo 72";
        translation[Locales.French]["level_4_5"] = "Tokyo";
        translation[Locales.French]["level_4_6"] = "Japon - Aléatoire";
        translation[Locales.French]["level_5_1"] = "Rhin";
        translation[Locales.French]["level_5_2"] = "Achtung !";
        // The project name has no quotes here, so no escapes are needed.
        translation[Locales.French]["level_5_3"] = "Projet Breitspurbahn";
        translation[Locales.French]["level_5_4"] = "Mur de Berlin";
        translation[Locales.French]["level_5_5"] = "Aéroport de Francfort";
        translation[Locales.French]["level_5_6"] = "Allemagne - Aléatoire";

        // This is the Italian dictionary, with the same key names as the blocks above.
        translation[Locales.Italian] = new Dictionary<string, string>();
        translation[Locales.Italian]["STEAM_ID"] = "italian";
        translation[Locales.Italian]["LocaleName"] = "Italiano";
        translation[Locales.Italian]["Language"] = "Lingua";
        translation[Locales.Italian]["Victory"] = "Missione compiuta";
        translation[Locales.Italian]["Defeat"] = "Missione fallita";
        translation[Locales.Italian]["Briefing"] = "Obiettivi avanzati:";
        translation[Locales.Italian]["Menu"] = "Menu";
        translation[Locales.Italian]["Continue"] = "Continua";
        translation[Locales.Italian]["Restart"] = "Ricomincia";
        translation[Locales.Italian]["Begin"] = "Inizia";
        translation[Locales.Italian]["Finish"] = "Finisci";
        translation[Locales.Italian]["Settings"] = "Impostazioni";
        translation[Locales.Italian]["Quit"] = "Esci";
        translation[Locales.Italian]["MainMenu"] = "Menu principale";
        translation[Locales.Italian]["Passed"] = "Riuscito";
        translation[Locales.Italian]["Failed"] = "Fallito";
        translation[Locales.Italian]["DefeatLimiterZeroBalanceMessage"] = "Sei in bancarotta.";
        translation[Locales.Italian]["DefeatLimiterSpecialTrainCrashedMessage"] = "Il treno speciale ha avuto un incidente.";
        // Formatting with 500 gives Guadagna almeno 500.
        translation[Locales.Italian]["LevelBonusCollectMoney"] = "Guadagna almeno {0}.";
        translation[Locales.Italian]["LevelBonusSpendMoney"] = "Spendi almeno {0}.";
        translation[Locales.Italian]["LevelBonusNoCrashes"] = "Evita gli incidenti.";
        // The plural has {0} before the noun: formatting with 3 gives Fai partire almeno 3 treni
        // aggiuntivi.
        translation[Locales.Italian]["LevelBonusAdvancedTrains"] = "Fai partire almeno {0} treni aggiuntivi.";
        translation[Locales.Italian]["LevelBonusAdvancedTrain"] = "Fai partire almeno un treno aggiuntivo.";
        translation[Locales.Italian]["LevelBonusRailsPainted"] = "Costruisci {0} o più caselle dei binari.";
        translation[Locales.Italian]["LevelBonusNoRailsRemoving"] = "Non distruggere i binari.";
        translation[Locales.Italian]["LevelBonusNoTrainControl"] = "Non fermare i treni.";
        translation[Locales.Italian]["LevelBonusNoWrongCities"] = "Non permettere a un treno di raggiungere la stazione sbagliata.";
        translation[Locales.Italian]["LevelBonusDestroyObjects"] = "Distruggi oggetti per un valore totale di almeno {0}.";
        translation[Locales.Italian]["LevelBonusDoNotDestroyObjects"] = "Non distruggere oggetti per un valore totale superiore a {0}.";
        translation[Locales.Italian]["LevelBonusNoPause"] = "Non usare la pausa";
        translation[Locales.Italian]["LevelBonusCrashes"] = "Fai esplodere {0} treni";
        translation[Locales.Italian]["LevelBonusWrongCities"] = "Porta un treno alla stazione sbagliata {0} volte";
        translation[Locales.Italian]["TooltipControlButton"] = "Cambia modalità";
        translation[Locales.Italian]["TooltipBuildButton"] = "Modalità costruzione";
        translation[Locales.Italian]["TooltipDestroyButton"] = "Modalità demolizione";
        translation[Locales.Italian]["TooltipAddTrainButton"] = "Programma un treno aggiuntivo";
        translation[Locales.Italian]["TooltipPauseButton"] = "Pausa";
        translation[Locales.Italian]["TooltipResumeButton"] = "Riprendi";
        translation[Locales.Italian]["TooltipMenuButton"] = "Apri menu";
        translation[Locales.Italian]["TooltipTimeSlider"] = "Velocità del gioco";
        translation[Locales.Italian]["TooltipExitButton"] = "Torna al menu";
        translation[Locales.Italian]["TooltipContinueButton"] = "Continua a giocare";
        translation[Locales.Italian]["TooltipRestartButton"] = "Ricomincia livello";
        translation[Locales.Italian]["TooltipQuit"] = "Esci";
        translation[Locales.Italian]["TooltipClassic"] = "Modalità standard.\nFai partire treni, completa obiettivi extra ed evita la bancarotta.";
        translation[Locales.Italian]["TooltipSandbox"] = "Modalità sandbox senza soldi e costi.\nCostruisci la ferrovia dei tuoi sogni.";
        translation[Locales.Italian]["Classic"] = "Classico";
        translation[Locales.Italian]["Sandbox"] = "Sandbox";
        translation[Locales.Italian]["SoundSettings"] = "Impostazioni audio";
        translation[Locales.Italian]["Effects"] = "Effetti";
        translation[Locales.Italian]["Music"] = "Musica";
        translation[Locales.Italian]["VideoSettings"] = "Impostazioni video";
        translation[Locales.Italian]["Resolution"] = "Risoluzione";
        translation[Locales.Italian]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Italian]["Quality"] = "Qualità";
        translation[Locales.Italian]["InterfaceScale"] = "Dimension interfaccia";
        translation[Locales.Italian]["ColorblindMode"] = "Modalità daltonici";
        translation[Locales.Italian]["Fullscreen"] = "Schermo intero";
        translation[Locales.Italian]["Controls"] = "Comandi";
        translation[Locales.Italian]["InvertZoom"] = "Inverti zoom";
        translation[Locales.Italian]["ScrollSpeed"] = "Velocità di scorrimento";
        translation[Locales.Italian]["ControlMode"] = "Cambia modalità";
        translation[Locales.Italian]["BuildMode"] = "Modalità costruzione";
        translation[Locales.Italian]["DemolitionMode"] = "Modalità demolizione";
        // AddTrain ends with a full stop, while TooltipAddTrainButton above does not. The two keys
        // are independent, so each returns its own punctuation.
        translation[Locales.Italian]["AddTrain"] = "Programma un treno aggiuntivo.";
        translation[Locales.Italian]["Pause"] = "Pausa";
        translation[Locales.Italian]["SpeedUp"] = "Accelera";
        translation[Locales.Italian]["SpeedDown"] = "Rallenta";
        translation[Locales.Italian]["NormalSpeed"] = "Velocità normale";
        // Velocità x 2 carries its multiplier as text, with spaces around the x, and has no format
        // item.
        translation[Locales.Italian]["DoubleSpeed"] = "Velocità x 2";
        translation[Locales.Italian]["QuadSpeed"] = "Velocità x 4";
        translation[Locales.Italian]["Options"] = "Menu";
        translation[Locales.Italian]["QualityFastest"] = "Più veloce";
        translation[Locales.Italian]["QualityGood"] = "Buona";
        translation[Locales.Italian]["QualityFantastic"] = "Fantastica";
        translation[Locales.Italian]["QualityRecommended"] = "Consigliata";
        translation[Locales.Italian]["QualityiPad_Low"] = "Più veloce";
        translation[Locales.Italian]["QualityiPad_Medium"] = "Buona";
        translation[Locales.Italian]["QualityiPad_High"] = "Fantastica";
        translation[Locales.Italian]["Apply"] = "Applica";
        translation[Locales.Italian]["DeleteProgress"] = "Cancella i progressi di gioco";
        translation[Locales.Italian]["Delete"] = "Conferma";
        translation[Locales.Italian]["Cancel"] = "Cancella";
        translation[Locales.Italian]["Tutorial1"] = "Completa i binari trascinando le rotaie da una casella verde.";
        translation[Locales.Italian]["Tutorial2"] = "La costruzione di binari su caselle occupate costa di più. Modifica il percorso retrocedendo sulle rotaie.";
        translation[Locales.Italian]["Tutorial3"] = "Crea bivi e deviatoi. Demolisci i binari superflui e gli oggetti sulla tua strada.";
        translation[Locales.Italian]["Tutorial4"] = "Puoi fermare il treno e invertire la marcia oppure ricominciare.";
        translation[Locales.Italian]["Tutorial5"] = "Porta i treni alle stazioni dello stesso colore.";
        translation[Locales.Italian]["Tutorial5CB"] = "Porta il treno alla stazione con la stessa lettera.";
        translation[Locales.Italian]["Tutorial6"] = "Prima arriva il treno a destinazione, \npiù denaro potrai guadagnare.";
        translation[Locales.Italian]["Tutorial7"] = "Le tasse vengono pagate automaticamente \nalla fine di ogni anno.";
        translation[Locales.Italian]["Tutorial8"] = "Il tuo obiettivo principale è di completare \nla missione senza andare in bancarotta.";
        translation[Locales.Italian]["Tutorial9"] = "Pagando un supplemento, puoi far partire prima un treno.";
        translation[Locales.Italian]["Tutorial10"] = "Treno in attesa.\nClicca per farlo partire.";
        translation[Locales.Italian]["Tutorial11"] = "Porta il treno alla città blu.";
        translation[Locales.Italian]["Tutorial12"] = "Porta il treno alla città rossa.";
        translation[Locales.Italian]["Tutorial13"] = "Porta il treno alla città gialla.";
        translation[Locales.Italian]["NotEnoughFunds"] = "Fondi insufficienti";
        // Formatting with 1200 gives Tasse annuali: 1200.
        translation[Locales.Italian]["Bill"] = "Tasse annuali: {0}";
        translation[Locales.Italian]["Loading"] = "Caricamento in corso";
        // Twelve abbreviations from Gen to Dic. Split(',') followed by Trim gives them one by one.
        translation[Locales.Italian]["Months"] = "Gen, Feb, Mar, Apr, Mag, Giu, Lug, Ago, Set, Ott, Nov, Dic";
        // The whole phrase, including the word before the placeholder, is stored per language. The
        // value goes in through string.Format instead of being appended to a word that would stay
        // in one language.
        translation[Locales.Italian]["UsageDisclaimer"] = "Versione {0}";
        translation[Locales.Italian]["level_1_1"] = "Lago";
        translation[Locales.Italian]["level_1_2"] = "Faro";
        translation[Locales.Italian]["level_1_3"] = "Castello";
        translation[Locales.Italian]["level_1_4"] = "Ponti";
        translation[Locales.Italian]["level_1_5"] = "Vesuvio";
        translation[Locales.Italian]["level_1_6"] = "Casuale Europa";
        translation[Locales.Italian]["level_2_1"] = "Corsa all'oro";
        translation[Locales.Italian]["level_2_2"] = "Detroit";
        translation[Locales.Italian]["level_2_3"] = "Ferrovia Florida Overseas";
        translation[Locales.Italian]["level_2_4"] = "Alaska";
        translation[Locales.Italian]["level_2_5"] = "Grande Mela";
        translation[Locales.Italian]["level_2_6"] = "Casuale America";
        translation[Locales.Italian]["level_3_1"] = "Le due capitali";
        translation[Locales.Italian]["level_3_2"] = "Industrializzazione";
        translation[Locales.Italian]["level_3_3"] = "Retroguardia";
        translation[Locales.Italian]["level_3_4"] = "La cortina di ferro";
        translation[Locales.Italian]["level_3_5"] = "Si parte!";
        translation[Locales.Italian]["level_3_6"] = "Casuale Russia";
        translation[Locales.Italian]["level_4_1"] = "Campo di riso";
        translation[Locales.Italian]["level_4_2"] = "Yamato";
        translation[Locales.Italian]["level_4_3"] = "Fujiyama";
        translation[Locales.Italian]["level_4_4"] = "Sapporo 72";
        translation[Locales.Italian]["level_4_5"] = "Tokyo";
        translation[Locales.Italian]["level_4_6"] = "Casuale Giappone";
        translation[Locales.Italian]["level_5_1"] = "Reno";
        translation[Locales.Italian]["level_5_2"] = "Achtung!";
        translation[Locales.Italian]["level_5_3"] = "Progetto \"Breitspurbahn\"";
        translation[Locales.Italian]["level_5_4"] = "Muro di Berlino";
        translation[Locales.Italian]["level_5_5"] = "Aeroporto di Francoforte";
        translation[Locales.Italian]["level_5_6"] = "Casuale Germania";

        // This is the Polish dictionary, with the same key names as the blocks above.
        translation[Locales.Polish] = new Dictionary<string, string>();
        translation[Locales.Polish]["STEAM_ID"] = "polish";
        translation[Locales.Polish]["LocaleName"] = "Polski";
        translation[Locales.Polish]["Language"] = "Język";
        translation[Locales.Polish]["Victory"] = "Misja zakończona";
        translation[Locales.Polish]["Defeat"] = "Misja nie powiodła się";
        translation[Locales.Polish]["Briefing"] = "Cele zaawansowane:";
        translation[Locales.Polish]["Menu"] = "Menu";
        translation[Locales.Polish]["Continue"] = "Kontynuuj";
        translation[Locales.Polish]["Restart"] = "Uruchom ponownie";
        translation[Locales.Polish]["Begin"] = "Start";
        translation[Locales.Polish]["Finish"] = "Koniec";
        translation[Locales.Polish]["Settings"] = "Ustawienia";
        translation[Locales.Polish]["Quit"] = "Wyjdź";
        translation[Locales.Polish]["MainMenu"] = "Menu główne";
        translation[Locales.Polish]["Passed"] = "Sukces";
        translation[Locales.Polish]["Failed"] = "Porażka";
        // The slash form Zbankrutowałeś/aś holds both grammatical genders in one string, because a
        // key maps to a single text with no variants.
        translation[Locales.Polish]["DefeatLimiterZeroBalanceMessage"] = "Zbankrutowałeś/aś.";
        translation[Locales.Polish]["DefeatLimiterSpecialTrainCrashedMessage"] = "Pociąg specjalny się wykoleił.";
        translation[Locales.Polish]["LevelBonusCollectMoney"] = "Zarób co najmniej {0}.";
        translation[Locales.Polish]["LevelBonusSpendMoney"] = "Wydaj co najmniej {0}.";
        translation[Locales.Polish]["LevelBonusNoCrashes"] = "Uniknij wypadków.";
        // Slashes again cover the noun endings the count may need, because one format string
        // cannot change its endings from the value of {0}. Formatting with 5 gives Wyślij co
        // najmniej 5 dodatkowe/ych pociągi/ów.
        translation[Locales.Polish]["LevelBonusAdvancedTrains"] = "Wyślij co najmniej {0} dodatkowe/ych pociągi/ów.";
        translation[Locales.Polish]["LevelBonusAdvancedTrain"] = "Wyślij co najmniej 1 dodatkowy pociąg.";
        translation[Locales.Polish]["LevelBonusRailsPainted"] = "Wybuduj co najmniej {0} sekcji torów.";
        translation[Locales.Polish]["LevelBonusNoRailsRemoving"] = "Nie niszcz torów.";
        translation[Locales.Polish]["LevelBonusNoTrainControl"] = "Nie zatrzymuj pociągów.";
        translation[Locales.Polish]["LevelBonusNoWrongCities"] = "Nie pozwól, aby pociąg dojechał do niewłaściwej stacji.";
        translation[Locales.Polish]["LevelBonusDestroyObjects"] = "Zburz przedmioty o wartości {0} lub więcej.";
        translation[Locales.Polish]["LevelBonusDoNotDestroyObjects"] = "Zburz przedmioty o wartości nieprzekraczającej {0}.";
        translation[Locales.Polish]["LevelBonusNoPause"] = "Nie korzystaj z pauzy";
        translation[Locales.Polish]["LevelBonusCrashes"] = "Wysadź {0} pociągi";
        translation[Locales.Polish]["LevelBonusWrongCities"] = "Doprowadź pociąg do niewłaściwej stacji {0} razy";
        translation[Locales.Polish]["TooltipControlButton"] = "Zmień tryb";
        translation[Locales.Polish]["TooltipBuildButton"] = "Tryb budowy";
        translation[Locales.Polish]["TooltipDestroyButton"] = "Tryb burzenia";
        translation[Locales.Polish]["TooltipAddTrainButton"] = "Zaplanuj dodatkowy pociąg";
        translation[Locales.Polish]["TooltipPauseButton"] = "Pauza";
        translation[Locales.Polish]["TooltipResumeButton"] = "Wznów";
        translation[Locales.Polish]["TooltipMenuButton"] = "Otwórz menu";
        translation[Locales.Polish]["TooltipTimeSlider"] = "Prędkość gry";
        translation[Locales.Polish]["TooltipExitButton"] = "Wyjdź do menu";
        translation[Locales.Polish]["TooltipContinueButton"] = "Wznów grę";
        translation[Locales.Polish]["TooltipRestartButton"] = "Uruchom ponownie poziom";
        translation[Locales.Polish]["TooltipQuit"] = "Wyjdź";
        translation[Locales.Polish]["TooltipClassic"] = "Tryb standardowy.\nWysyłaj pociągi, realizuj dodatkowe cele, uniknij bankructwa.";
        // Escaped quotes mark a word inside this tooltip, and \n splits it into two lines.
        translation[Locales.Polish]["TooltipSandbox"] = "Tryb \"piaskownicy\" bez opłat i podatków.\nWybuduj wymarzoną kolej.";
        translation[Locales.Polish]["Classic"] = "Klasyczny";
        translation[Locales.Polish]["Sandbox"] = "Piaskownica";
        translation[Locales.Polish]["SoundSettings"] = "Ustawienia dźwięku";
        translation[Locales.Polish]["Effects"] = "Efekty";
        translation[Locales.Polish]["Music"] = "Muzyka";
        translation[Locales.Polish]["VideoSettings"] = "Ustawienia obrazu";
        translation[Locales.Polish]["Resolution"] = "Rozdzielczość";
        translation[Locales.Polish]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Polish]["Quality"] = "Jakość";
        translation[Locales.Polish]["InterfaceScale"] = "Skala interfejsu";
        translation[Locales.Polish]["ColorblindMode"] = "Tryb dla daltonistów";
        translation[Locales.Polish]["Fullscreen"] = "Pełny ekran";
        translation[Locales.Polish]["Controls"] = "Sterowanie";
        translation[Locales.Polish]["InvertZoom"] = "Odwróć zoom";
        translation[Locales.Polish]["ScrollSpeed"] = "Prędkość przewijania";
        translation[Locales.Polish]["ControlMode"] = "Zmień tryb";
        translation[Locales.Polish]["BuildMode"] = "Tryb budowy";
        translation[Locales.Polish]["DemolitionMode"] = "Tryb burzenia";
        translation[Locales.Polish]["AddTrain"] = "Zaplanuj dodatkowy pociąg.";
        translation[Locales.Polish]["Pause"] = "Pauza";
        translation[Locales.Polish]["SpeedUp"] = "Szybciej";
        translation[Locales.Polish]["SpeedDown"] = "Wolniej";
        translation[Locales.Polish]["NormalSpeed"] = "Zwykła prędkość";
        translation[Locales.Polish]["DoubleSpeed"] = "Prędkość x 2";
        translation[Locales.Polish]["QuadSpeed"] = "Prędkość x 4";
        translation[Locales.Polish]["Options"] = "Menu";
        translation[Locales.Polish]["QualityFastest"] = "Szybka";
        translation[Locales.Polish]["QualityGood"] = "Dobra";
        translation[Locales.Polish]["QualityFantastic"] = "Fantastyczna";
        translation[Locales.Polish]["QualityRecommended"] = "Zalecana";
        translation[Locales.Polish]["QualityiPad_Low"] = "Szybka";
        translation[Locales.Polish]["QualityiPad_Medium"] = "Dobra";
        translation[Locales.Polish]["QualityiPad_High"] = "Fantastyczna";
        translation[Locales.Polish]["Apply"] = "Zastosuj";
        translation[Locales.Polish]["DeleteProgress"] = "Skasuj postęp gry";
        translation[Locales.Polish]["Delete"] = "Potwierdź";
        translation[Locales.Polish]["Cancel"] = "Anuluj";
        translation[Locales.Polish]["Tutorial1"] = "Dokończ tor przedłużając zieloną sekcję.";
        translation[Locales.Polish]["Tutorial2"] = "Budowa torów na zajętych sekcjach jest droższa. Zmień przebieg torów przeciągając je z powrotem.";
        translation[Locales.Polish]["Tutorial3"] = "Twórz węzły i przełączniki. Burz niepotrzebne tory i przeszkody.";
        translation[Locales.Polish]["Tutorial4"] = "Możesz zatrzymać i cofnąć pociąg lub go ponownie wysłać w drogę.";
        translation[Locales.Polish]["Tutorial5"] = "Doprowadź pociągi do stacji w odpowiednim kolorze.";
        translation[Locales.Polish]["Tutorial5CB"] = "Doprowadź pociągi do stacji oznaczonej odpowiednia literą.";
        translation[Locales.Polish]["Tutorial6"] = "Im szybciej pociąg dociera do celu, \ntym więcej zarabiasz.";
        translation[Locales.Polish]["Tutorial7"] = "Podatki są automatycznie pobierane \npod koniec każdego roku.";
        translation[Locales.Polish]["Tutorial8"] = "Głównym celem jest zakończenie \nmisji nie bankrutując.";
        translation[Locales.Polish]["Tutorial9"] = "Za dodatkową opłatą można wysłać pociąg szybciej.";
        translation[Locales.Polish]["Tutorial10"] = "Pociąg gotowy do wyjazdu. \nKliknij, aby go wysłać.";
        translation[Locales.Polish]["Tutorial11"] = "Doprowadź pociąg do niebieskiego miasta.";
        translation[Locales.Polish]["Tutorial12"] = "Doprowadź pociąg do czerwonego miasta.";
        translation[Locales.Polish]["Tutorial13"] = "Doprowadź pociąg do żółtego miasta.";
        translation[Locales.Polish]["NotEnoughFunds"] = "Brak środków";
        // Formatting with 1200 gives Roczny podatek: 1200.
        translation[Locales.Polish]["Bill"] = "Roczny podatek: {0}";
        translation[Locales.Polish]["Loading"] = "Wczytywanie";
        // Lowercase abbreviations from sty to gru. Split(',') followed by Trim gives twelve names.
        translation[Locales.Polish]["Months"] = "sty, lut, mar, kwi, maj, cze, lip, sie, wrz, paź, lis, gru";
        translation[Locales.Polish]["UsageDisclaimer"] = "Wersja {0}";
        translation[Locales.Polish]["level_1_1"] = "Jezioro";
        translation[Locales.Polish]["level_1_2"] = "Latarnia";
        translation[Locales.Polish]["level_1_3"] = "Zamek";
        translation[Locales.Polish]["level_1_4"] = "Mosty";
        translation[Locales.Polish]["level_1_5"] = "Wezuwiusz";
        translation[Locales.Polish]["level_1_6"] = "Europejski losowy";
        translation[Locales.Polish]["level_2_1"] = "Gorączka złota";
        translation[Locales.Polish]["level_2_2"] = "Detroit";
        translation[Locales.Polish]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.Polish]["level_2_4"] = "Alaska";
        translation[Locales.Polish]["level_2_5"] = "Wielkie Jabłko";
        translation[Locales.Polish]["level_2_6"] = "Amerykański losowy";
        translation[Locales.Polish]["level_3_1"] = "Dwie stolice";
        translation[Locales.Polish]["level_3_2"] = "Industrializacja";
        translation[Locales.Polish]["level_3_3"] = "Tyły";
        translation[Locales.Polish]["level_3_4"] = "Żelazna kurtyna";
        translation[Locales.Polish]["level_3_5"] = "Ruszamy!";
        translation[Locales.Polish]["level_3_6"] = "Rosyjski losowy";
        translation[Locales.Polish]["level_4_1"] = "Pole ryżowe";
        translation[Locales.Polish]["level_4_2"] = "Yamato";
        translation[Locales.Polish]["level_4_3"] = "Fujiyama";
        translation[Locales.Polish]["level_4_4"] = "Sapporo";
        translation[Locales.Polish]["level_4_5"] = "Tokio";
        translation[Locales.Polish]["level_4_6"] = "Japoński losowy";
        translation[Locales.Polish]["level_5_1"] = "Ren";
        translation[Locales.Polish]["level_5_2"] = "Achtung!";
        translation[Locales.Polish]["level_5_3"] = "Projekt Breitspurbahn";
        translation[Locales.Polish]["level_5_4"] = "Mur berliński";
        translation[Locales.Polish]["level_5_5"] = "Lotnisko we Frankfurcie";
        translation[Locales.Polish]["level_5_6"] = "Niemiecki losowy";

        // This is the Spanish dictionary, with the same key names as the blocks above.
        translation[Locales.Spanish] = new Dictionary<string, string>();
        translation[Locales.Spanish]["STEAM_ID"] = "spanish";
        translation[Locales.Spanish]["LocaleName"] = "Español";
        translation[Locales.Spanish]["Language"] = "Idioma";
        translation[Locales.Spanish]["Victory"] = "Misión completada";
        translation[Locales.Spanish]["Defeat"] = "Misión fallida";
        translation[Locales.Spanish]["Briefing"] = "Objetivos avanzados:";
        translation[Locales.Spanish]["Menu"] = "Menú";
        translation[Locales.Spanish]["Continue"] = "Continuar";
        translation[Locales.Spanish]["Restart"] = "Reiniciar";
        translation[Locales.Spanish]["Begin"] = "Iniciar";
        translation[Locales.Spanish]["Finish"] = "Finalizar";
        translation[Locales.Spanish]["Settings"] = "Opciones";
        translation[Locales.Spanish]["Quit"] = "Salir";
        translation[Locales.Spanish]["MainMenu"] = "Menú principal";
        translation[Locales.Spanish]["Passed"] = "Completo";
        translation[Locales.Spanish]["Failed"] = "Fallado";
        translation[Locales.Spanish]["DefeatLimiterZeroBalanceMessage"] = "Estás en bancarrota.";
        translation[Locales.Spanish]["DefeatLimiterSpecialTrainCrashedMessage"] = "El tren especial ha tenido un accidente.";
        translation[Locales.Spanish]["LevelBonusCollectMoney"] = "Gana al menos {0} .";
        translation[Locales.Spanish]["LevelBonusSpendMoney"] = "Gasta al menos {0} .";
        translation[Locales.Spanish]["LevelBonusNoCrashes"] = "Evita los accidentes.";
        // Formatting with 3 gives Haz salir al menos 3 trenes adicionales.
        translation[Locales.Spanish]["LevelBonusAdvancedTrains"] = "Haz salir al menos {0} trenes adicionales.";
        translation[Locales.Spanish]["LevelBonusAdvancedTrain"] = "Haz salir al menos un tren adicional.";
        translation[Locales.Spanish]["LevelBonusRailsPainted"] = "Construye {0} o más fragmentos de vía.";
        translation[Locales.Spanish]["LevelBonusNoRailsRemoving"] = "No destruyas ninguna vía.";
        translation[Locales.Spanish]["LevelBonusNoTrainControl"] = "No detengas ningún tren.";
        translation[Locales.Spanish]["LevelBonusNoWrongCities"] = "No dejes que ningún tren equivoque su destino.";
        translation[Locales.Spanish]["LevelBonusDestroyObjects"] = "Destruye objetos por un total de {0} .";
        translation[Locales.Spanish]["LevelBonusDoNotDestroyObjects"] = "No destruyas objetos por un valor total mayor de {0} .";
        translation[Locales.Spanish]["LevelBonusNoPause"] = "No pauses el juego";
        translation[Locales.Spanish]["LevelBonusCrashes"] = "Haz explotar {0} trenes";
        translation[Locales.Spanish]["LevelBonusWrongCities"] = "Lleva un tren a la estación equivocada {0} veces";
        // The Spanish tooltips name each mode in one word, while other languages use longer
        // phrases. The table stores whatever length each language uses, so a fixed-width label has
        // to fit the longest text.
        translation[Locales.Spanish]["TooltipControlButton"] = "Guardagujas";
        translation[Locales.Spanish]["TooltipBuildButton"] = "Construcción";
        translation[Locales.Spanish]["TooltipDestroyButton"] = "Demolición";
        translation[Locales.Spanish]["TooltipAddTrainButton"] = "Nuevo tren";
        translation[Locales.Spanish]["TooltipPauseButton"] = "Pausa";
        translation[Locales.Spanish]["TooltipResumeButton"] = "Continuar";
        translation[Locales.Spanish]["TooltipMenuButton"] = "Abrir menú";
        translation[Locales.Spanish]["TooltipTimeSlider"] = "Velocidad de juego";
        translation[Locales.Spanish]["TooltipExitButton"] = "Salir al menú";
        translation[Locales.Spanish]["TooltipContinueButton"] = "Seguir jugando";
        translation[Locales.Spanish]["TooltipRestartButton"] = "Reiniciar nivel";
        translation[Locales.Spanish]["TooltipQuit"] = "Salir";
        translation[Locales.Spanish]["TooltipClassic"] = "Modo estándar.\nHaz salir trenes, completa objetivos extra y evita la bancarrota.";
        translation[Locales.Spanish]["TooltipSandbox"] = "Modo sandbox sin dinero ni impuestos.\nConstruye tu red ferroviaria soñada.";
        translation[Locales.Spanish]["Classic"] = "Clásico";
        translation[Locales.Spanish]["Sandbox"] = "Sandbox";
        translation[Locales.Spanish]["SoundSettings"] = "Opciones de sonido";
        translation[Locales.Spanish]["Effects"] = "Efectos";
        translation[Locales.Spanish]["Music"] = "Música";
        translation[Locales.Spanish]["VideoSettings"] = "Efectos de vídeo";
        translation[Locales.Spanish]["Resolution"] = "Resolución";
        translation[Locales.Spanish]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Spanish]["Quality"] = "Calidad";
        translation[Locales.Spanish]["InterfaceScale"] = "Escala de interfaz";
        translation[Locales.Spanish]["ColorblindMode"] = "Modo para daltónicos";
        translation[Locales.Spanish]["Fullscreen"] = "Pantalla completa";
        translation[Locales.Spanish]["Controls"] = "Controles";
        translation[Locales.Spanish]["InvertZoom"] = "Zoom inverso";
        translation[Locales.Spanish]["ScrollSpeed"] = "Veloc. Scroll";
        translation[Locales.Spanish]["ControlMode"] = "Guardagujas";
        translation[Locales.Spanish]["BuildMode"] = "Construcción";
        translation[Locales.Spanish]["DemolitionMode"] = "Demolición";
        translation[Locales.Spanish]["AddTrain"] = "Nuevo tren";
        translation[Locales.Spanish]["Pause"] = "Pausa";
        translation[Locales.Spanish]["SpeedUp"] = "Acelerar";
        translation[Locales.Spanish]["SpeedDown"] = "Ralentizar";
        translation[Locales.Spanish]["NormalSpeed"] = "Velocidad normal";
        translation[Locales.Spanish]["DoubleSpeed"] = "Velocidad x 2";
        translation[Locales.Spanish]["QuadSpeed"] = "Velocidad x 4";
        translation[Locales.Spanish]["Options"] = "Menú";
        translation[Locales.Spanish]["QualityFastest"] = "Más rápida";
        translation[Locales.Spanish]["QualityGood"] = "Buena";
        translation[Locales.Spanish]["QualityFantastic"] = "Fantástica";
        translation[Locales.Spanish]["QualityRecommended"] = "Recomendada";
        translation[Locales.Spanish]["QualityiPad_Low"] = "Más rápida";
        translation[Locales.Spanish]["QualityiPad_Medium"] = "Buena";
        translation[Locales.Spanish]["QualityiPad_High"] = "Fantástica";
        translation[Locales.Spanish]["Apply"] = "Aplicar";
        translation[Locales.Spanish]["DeleteProgress"] = "Borrar el progreso en el juego";
        translation[Locales.Spanish]["Delete"] = "Confirmar";
        translation[Locales.Spanish]["Cancel"] = "Cancelar";
        translation[Locales.Spanish]["Tutorial1"] = "Completa la vía arrastrando desde una casilla verde.";
        translation[Locales.Spanish]["Tutorial2"] = "Construir vías en casillas ocupadas sale más caro. Cambia la ruta arrastrando hacia atrás.";
        translation[Locales.Spanish]["Tutorial3"] = "Crea uniones y agujas (cambios de dirección). Destruye vías redundantes y objetos en el camino.";
        translation[Locales.Spanish]["Tutorial4"] = "Puedes parar un tren, cambiar su sentido o hacer que arranque de nuevo.";
        translation[Locales.Spanish]["Tutorial5"] = "Dirige los trenes hacia las estaciones de su color.";
        translation[Locales.Spanish]["Tutorial5CB"] = "Dirige los trenes hacia las estaciones de su misma letra.";
        // The line feed follows the comma directly, so neither line has a stray space at the
        // break.
        translation[Locales.Spanish]["Tutorial6"] = "Cuanto antes llegue un tren a la estación,\nmás dinero ganarás.";
        translation[Locales.Spanish]["Tutorial7"] = "Los impuestos se pagan automáticamente\nal acabar cada año.";
        translation[Locales.Spanish]["Tutorial8"] = "Tu objetivo principal es completar la\nmisión sin ir a la bancarrota.";
        // This Tutorial9 contains a line feed that the English text lacks, so the two languages
        // render a different number of lines for the same key.
        translation[Locales.Spanish]["Tutorial9"] = "Puedes pagar cierta cantidad para que\nun tren salga antes.";
        translation[Locales.Spanish]["Tutorial10"] = "Tren en espera.\nHaz clic para que salga.";
        translation[Locales.Spanish]["Tutorial11"] = "Lleva el tren a la ciudad azul.";
        translation[Locales.Spanish]["Tutorial12"] = "Lleva el tren a la ciudad roja.";
        translation[Locales.Spanish]["Tutorial13"] = "Lleva el tren a la ciudad amarilla.";
        translation[Locales.Spanish]["NotEnoughFunds"] = "Fondos insuficientes.";
        // Formatting with 1200 gives Impuestos anuales: 1200.
        translation[Locales.Spanish]["Bill"] = "Impuestos anuales: {0}";
        translation[Locales.Spanish]["Loading"] = "Cargando";
        // Twelve abbreviations from Ene to Dic. Split(',') followed by Trim gives them in order.
        translation[Locales.Spanish]["Months"] = "Ene, Feb, Mar, Abr, May, Jun, Jul, Ago, Sep, Oct, Nov, Dic";
        translation[Locales.Spanish]["UsageDisclaimer"] = "Versión {0}";
        translation[Locales.Spanish]["level_1_1"] = "Lago";
        translation[Locales.Spanish]["level_1_2"] = "Faro";
        translation[Locales.Spanish]["level_1_3"] = "Castillo";
        translation[Locales.Spanish]["level_1_4"] = "Puentes";
        translation[Locales.Spanish]["level_1_5"] = "Vesuvio";
        translation[Locales.Spanish]["level_1_6"] = "Europa (aleatorio)";
        translation[Locales.Spanish]["level_2_1"] = "Fiebre del oro";
        translation[Locales.Spanish]["level_2_2"] = "Detroit";
        translation[Locales.Spanish]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.Spanish]["level_2_4"] = "Alaska";
        translation[Locales.Spanish]["level_2_5"] = "Gran manzana";
        translation[Locales.Spanish]["level_2_6"] = "América (aleatorio)";
        translation[Locales.Spanish]["level_3_1"] = "Las dos capitales";
        translation[Locales.Spanish]["level_3_2"] = "Industrialización";
        translation[Locales.Spanish]["level_3_3"] = "Por detrás";
        translation[Locales.Spanish]["level_3_4"] = "El telón de acero";
        translation[Locales.Spanish]["level_3_5"] = "¡Vamos!";
        translation[Locales.Spanish]["level_3_6"] = "Rusia (aleatorio)";
        translation[Locales.Spanish]["level_4_1"] = "Campo de arroz";
        translation[Locales.Spanish]["level_4_2"] = "Yamato";
        translation[Locales.Spanish]["level_4_3"] = "Fujiyama";
        translation[Locales.Spanish]["level_4_4"] = "Sapporo 72";
        translation[Locales.Spanish]["level_4_5"] = "Tokio";
        translation[Locales.Spanish]["level_4_6"] = "Japón (aleatorio)";
        translation[Locales.Spanish]["level_5_1"] = "El Rin";
        translation[Locales.Spanish]["level_5_2"] = "¡Achtung!";
        translation[Locales.Spanish]["level_5_3"] = "Proyecto Breitspurbahn";
        translation[Locales.Spanish]["level_5_4"] = "El Muro de Berlín";
        translation[Locales.Spanish]["level_5_5"] = "Aeropuerto de Frankfurt";
        translation[Locales.Spanish]["level_5_6"] = "Alemania (aleatorio)";

        // This is the Czech dictionary, with the same key names as the blocks above.
        translation[Locales.Czech] = new Dictionary<string, string>();
        translation[Locales.Czech]["STEAM_ID"] = "czech";
        translation[Locales.Czech]["LocaleName"] = "Čeština";
        translation[Locales.Czech]["Language"] = "Jazyk";
        translation[Locales.Czech]["Victory"] = "Úspěšná mise";
        translation[Locales.Czech]["Defeat"] = "Neúspěšná mise";
        translation[Locales.Czech]["Briefing"] = "Pokročilé cíle:";
        translation[Locales.Czech]["Menu"] = "Menu";
        translation[Locales.Czech]["Continue"] = "Pokračovat";
        translation[Locales.Czech]["Restart"] = "Restart";
        translation[Locales.Czech]["Begin"] = "Start";
        translation[Locales.Czech]["Finish"] = "Cíl";
        translation[Locales.Czech]["Settings"] = "Nastavení";
        translation[Locales.Czech]["Quit"] = "Ukončit";
        translation[Locales.Czech]["MainMenu"] = "Hlavní menu";
        translation[Locales.Czech]["Passed"] = "Úspěch";
        translation[Locales.Czech]["Failed"] = "Neúspěch";
        translation[Locales.Czech]["DefeatLimiterZeroBalanceMessage"] = "Zbankrotoval jsi.";
        translation[Locales.Czech]["DefeatLimiterSpecialTrainCrashedMessage"] = "Zvláštní vlak vykolejil.";
        // Formatting with 500 gives Vydělej minimálně 500.
        translation[Locales.Czech]["LevelBonusCollectMoney"] = "Vydělej minimálně {0}.";
        translation[Locales.Czech]["LevelBonusSpendMoney"] = "Utrať minimálně {0}.";
        translation[Locales.Czech]["LevelBonusNoCrashes"] = "Vyhni se železničním neštěstím.";
        // The count comes last, after a comma: formatting with 3 gives Nasaď posilové vlaky,
        // minimálně 3.
        translation[Locales.Czech]["LevelBonusAdvancedTrains"] = "Nasaď posilové vlaky, minimálně {0}.";
        translation[Locales.Czech]["LevelBonusAdvancedTrain"] = "Nasaď minimálně 1 posilový vlak.";
        translation[Locales.Czech]["LevelBonusRailsPainted"] = "Nakup další úseky, minimálně {0}.";
        translation[Locales.Czech]["LevelBonusNoRailsRemoving"] = "Neznič koleje.";
        translation[Locales.Czech]["LevelBonusNoTrainControl"] = "Nezastavuj vlaky.";
        translation[Locales.Czech]["LevelBonusNoWrongCities"] = "Nedovol žádnému vlaku vjet do špatné stanice.";
        translation[Locales.Czech]["LevelBonusDestroyObjects"] = "Znič objekty v celkové hodnotě minimálně {0}.";
        translation[Locales.Czech]["LevelBonusDoNotDestroyObjects"] = "Nedopusť zničení objektů v celkové hodnotě minimálně {0} .";
        translation[Locales.Czech]["LevelBonusNoPause"] = "Nepoužívat pauzu";
        translation[Locales.Czech]["LevelBonusCrashes"] = "Vyhodit do vzduchu {0} vlaků";
        // The placeholder is joined to a suffix by a hyphen: formatting with 3 gives Dopravit vlak
        // do špatné stanice 3-krát, keeping the number and the suffix together.
        translation[Locales.Czech]["LevelBonusWrongCities"] = "Dopravit vlak do špatné stanice {0}-krát";
        translation[Locales.Czech]["TooltipControlButton"] = "Přepnout modus";
        translation[Locales.Czech]["TooltipBuildButton"] = "Stavební modus";
        translation[Locales.Czech]["TooltipDestroyButton"] = "Demoliční modus";
        translation[Locales.Czech]["TooltipAddTrainButton"] = "Vypravit posilový vlak.";
        translation[Locales.Czech]["TooltipPauseButton"] = "Pauza";
        translation[Locales.Czech]["TooltipResumeButton"] = "Pokračovat";
        translation[Locales.Czech]["TooltipMenuButton"] = "Otevřít menu";
        translation[Locales.Czech]["TooltipTimeSlider"] = "Tempo hry";
        translation[Locales.Czech]["TooltipExitButton"] = "Zpět do menu";
        translation[Locales.Czech]["TooltipContinueButton"] = "Pokračovat ve hře";
        translation[Locales.Czech]["TooltipRestartButton"] = "Restartovat level";
        translation[Locales.Czech]["TooltipQuit"] = "Ukončit";
        // A space comes before the line feed here, so the first line ends with a space.
        translation[Locales.Czech]["TooltipClassic"] = "Standardní herní modus. \nVypravuj vlaky, dosahuj extra cílů, vyhni se bankrotu.";
        translation[Locales.Czech]["TooltipSandbox"] = "Modus Volná hra, bez peněz či poplatků. \nPostav si svou železnici snů.";
        translation[Locales.Czech]["Classic"] = "Klasicky";
        translation[Locales.Czech]["Sandbox"] = "Volná hra";
        translation[Locales.Czech]["SoundSettings"] = "Nastavení zvuku";
        translation[Locales.Czech]["Effects"] = "Efekty";
        translation[Locales.Czech]["Music"] = "Hudba";
        translation[Locales.Czech]["VideoSettings"] = "Nastavení grafiky";
        translation[Locales.Czech]["Resolution"] = "Rozlišení";
        translation[Locales.Czech]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Czech]["Quality"] = "Kvalita";
        translation[Locales.Czech]["InterfaceScale"] = "Měřítko rozhraní";
        translation[Locales.Czech]["ColorblindMode"] = "Modus pro barvoslepé";
        translation[Locales.Czech]["Fullscreen"] = "Plná obrazovka";
        translation[Locales.Czech]["Controls"] = "Ovládání";
        translation[Locales.Czech]["InvertZoom"] = "Obrátit zoom";
        translation[Locales.Czech]["ScrollSpeed"] = "Scrollovací rychlost";
        translation[Locales.Czech]["ControlMode"] = "Přepnout modus";
        translation[Locales.Czech]["BuildMode"] = "Modus budování";
        translation[Locales.Czech]["DemolitionMode"] = "Modus ničení";
        translation[Locales.Czech]["AddTrain"] = "Vyprav posilový vlak.";
        translation[Locales.Czech]["Pause"] = "Pauza";
        translation[Locales.Czech]["SpeedUp"] = "Zvýšit";
        translation[Locales.Czech]["SpeedDown"] = "Zpomalit";
        translation[Locales.Czech]["NormalSpeed"] = "Normální tempo";
        translation[Locales.Czech]["DoubleSpeed"] = "Dvojnásobná rychlost";
        translation[Locales.Czech]["QuadSpeed"] = "Čtyřnásobná rychlost";
        translation[Locales.Czech]["Options"] = "Menu";
        translation[Locales.Czech]["QualityFastest"] = "Nejrychlejší";
        translation[Locales.Czech]["QualityGood"] = "Dobrá";
        translation[Locales.Czech]["QualityFantastic"] = "Fantastická";
        translation[Locales.Czech]["QualityRecommended"] = "Doporučená";
        translation[Locales.Czech]["QualityiPad_Low"] = "Nejrychlejší";
        translation[Locales.Czech]["QualityiPad_Medium"] = "Dobrá";
        translation[Locales.Czech]["QualityiPad_High"] = "Fantastická";
        translation[Locales.Czech]["Apply"] = "Použít";
        translation[Locales.Czech]["DeleteProgress"] = "Smazat vše dosažené ve hře";
        translation[Locales.Czech]["Delete"] = "Potvrdit";
        translation[Locales.Czech]["Cancel"] = "Zrušit";
        translation[Locales.Czech]["Tutorial1"] = "Dokonči dráhu položením kolejí ze zeleného pole.";
        translation[Locales.Czech]["Tutorial2"] = "Pokládání kolejí na již obsazených polích je drahé. Stáhni koleje zpátky a změň trasu.";
        translation[Locales.Czech]["Tutorial3"] = "Umísti křižovatky a vyhýbky. Znič nadbytečné koleje a objekty stojící v cestě.";
        translation[Locales.Czech]["Tutorial4"] = "Můžeš vlak zastavit a obrátit ho, nebo ho znovu rozjet.";
        translation[Locales.Czech]["Tutorial5"] = "Pošli vlaky do stanic příslušných barev.";
        translation[Locales.Czech]["Tutorial5CB"] = "Pošli vlak do stanice příslušné barvy.";
        translation[Locales.Czech]["Tutorial6"] = "Čím dříve se vlak dostane do cíle, \ntím víc peněz vyděláš.";
        translation[Locales.Czech]["Tutorial7"] = "Daně se platí \nautomaticky na konci roku.";
        translation[Locales.Czech]["Tutorial8"] = "Hlavním cílem je dokončit \nmisi bez zbankrotování.";
        translation[Locales.Czech]["Tutorial9"] = "Za poplatek můžeš vypravit vlak dřív.";
        translation[Locales.Czech]["Tutorial10"] = "Vlak čeká. \nKliknutím vypravit.";
        translation[Locales.Czech]["Tutorial11"] = "Pošli vlak do modrého města.";
        translation[Locales.Czech]["Tutorial12"] = "Pošli vlak červeného města.";
        translation[Locales.Czech]["Tutorial13"] = "Pošli vlak do žlutého města.";
        translation[Locales.Czech]["NotEnoughFunds"] = "Nedostatek peněz";
        // Formatting with 1200 gives Roční daň: 1200.
        translation[Locales.Czech]["Bill"] = "Roční daň: {0}";
        // Loading ends with a single ellipsis character, U+2026, after a space, rather than three
        // separate dots.
        translation[Locales.Czech]["Loading"] = "Načítání …";
        // Lowercase abbreviations with diacritics, from led to pro. Split(',') followed by Trim
        // gives twelve names.
        translation[Locales.Czech]["Months"] = "led, úno, bře, dub, kvě, čvn, čvc, srp, zář, říj, lis, pro";
        translation[Locales.Czech]["UsageDisclaimer"] = "Verze {0}";
        translation[Locales.Czech]["level_1_1"] = "Jezero";
        translation[Locales.Czech]["level_1_2"] = "Maják";
        translation[Locales.Czech]["level_1_3"] = "Zámek";
        translation[Locales.Czech]["level_1_4"] = "Mosty";
        translation[Locales.Czech]["level_1_5"] = "Vesuv";
        translation[Locales.Czech]["level_1_6"] = "Náhodná evropská";
        translation[Locales.Czech]["level_2_1"] = "Zlatá horečka";
        translation[Locales.Czech]["level_2_2"] = "Detroit";
        translation[Locales.Czech]["level_2_3"] = "Floridská zámořská železnice";
        translation[Locales.Czech]["level_2_4"] = "Aljaška";
        translation[Locales.Czech]["level_2_5"] = "Veliké jablko";
        translation[Locales.Czech]["level_2_6"] = "Náhodná americká";
        translation[Locales.Czech]["level_3_1"] = "Dvě hlavní města";
        translation[Locales.Czech]["level_3_2"] = "Industrializace";
        translation[Locales.Czech]["level_3_3"] = "Týl";
        translation[Locales.Czech]["level_3_4"] = "Železná opona";
        translation[Locales.Czech]["level_3_5"] = "Jedeme!";
        translation[Locales.Czech]["level_3_6"] = "Náhodná ruská";
        translation[Locales.Czech]["level_4_1"] = "Rýžové pole";
        translation[Locales.Czech]["level_4_2"] = "Yamato";
        translation[Locales.Czech]["level_4_3"] = "Fudžijama";
        translation[Locales.Czech]["level_4_4"] = "Sapporo 72";
        translation[Locales.Czech]["level_4_5"] = "Tokio";
        translation[Locales.Czech]["level_4_6"] = "Náhodná japonská";
        translation[Locales.Czech]["level_5_1"] = "Rýn";
        translation[Locales.Czech]["level_5_2"] = "Achtung!";
        translation[Locales.Czech]["level_5_3"] = "Projekt \"Breitspurbahn\"";
        translation[Locales.Czech]["level_5_4"] = "Berlínská zeď";
        translation[Locales.Czech]["level_5_5"] = "Letiště Frankfurt";
        translation[Locales.Czech]["level_5_6"] = "Náhodná německá";

        // This dictionary is filled under the enum member Portuguese, while the identifying
        // entries below name the Brazilian variant. Code selects it only through the enum member
        // name.
        translation[Locales.Portuguese] = new Dictionary<string, string>();
        translation[Locales.Portuguese]["STEAM_ID"] = "brazilian";
        // This is the longest LocaleName in the table, two words, and it is returned in full like
        // any other entry.
        translation[Locales.Portuguese]["LocaleName"] = "Português brasileiro";
        translation[Locales.Portuguese]["Language"] = "Língua";
        translation[Locales.Portuguese]["Victory"] = "Missão cumprida";
        translation[Locales.Portuguese]["Defeat"] = "Missão fracassada";
        translation[Locales.Portuguese]["Briefing"] = "Objetivos avançados:";
        translation[Locales.Portuguese]["Menu"] = "Menu";
        translation[Locales.Portuguese]["Continue"] = "Continuar";
        translation[Locales.Portuguese]["Restart"] = "Reiniciar";
        translation[Locales.Portuguese]["Begin"] = "Iniciar";
        translation[Locales.Portuguese]["Finish"] = "Finalizar";
        translation[Locales.Portuguese]["Settings"] = "Configurações";
        translation[Locales.Portuguese]["Quit"] = "Sair";
        translation[Locales.Portuguese]["MainMenu"] = "Menu principal";
        translation[Locales.Portuguese]["Passed"] = "Conquistas";
        translation[Locales.Portuguese]["Failed"] = "Fracassos";
        translation[Locales.Portuguese]["DefeatLimiterZeroBalanceMessage"] = "Você foi à falência.";
        translation[Locales.Portuguese]["DefeatLimiterSpecialTrainCrashedMessage"] = "O trem especial bateu.";
        translation[Locales.Portuguese]["LevelBonusCollectMoney"] = "Ganhe pelo menos  {0}.";
        translation[Locales.Portuguese]["LevelBonusSpendMoney"] = "Gaste pelo menos  {0}.";
        translation[Locales.Portuguese]["LevelBonusNoCrashes"] = "Evite os acidentes de trem.";
        // Formatting with 3 gives Coloque em circulação pelo menos mais 3 trens.
        translation[Locales.Portuguese]["LevelBonusAdvancedTrains"] = "Coloque em circulação pelo menos mais {0} trens.";
        translation[Locales.Portuguese]["LevelBonusAdvancedTrain"] = "Coloque em circulação pelo menos mais um trem.";
        translation[Locales.Portuguese]["LevelBonusRailsPainted"] = "Construa {0} ou mais trilhos.";
        translation[Locales.Portuguese]["LevelBonusNoRailsRemoving"] = "Não destrua as vias.";
        translation[Locales.Portuguese]["LevelBonusNoTrainControl"] = "Não pare os trens.";
        translation[Locales.Portuguese]["LevelBonusNoWrongCities"] = "Não deixe um trem chegar à estação errada.";
        translation[Locales.Portuguese]["LevelBonusDestroyObjects"] = "Destrua um total de objetos que some pelo menos {0}.";
        translation[Locales.Portuguese]["LevelBonusDoNotDestroyObjects"] = "Não destrua objetos que somem um total de mais de {0}.";
        translation[Locales.Portuguese]["LevelBonusNoPause"] = "Não use a pausa";
        translation[Locales.Portuguese]["LevelBonusCrashes"] = "Exploda {0} trens";
        translation[Locales.Portuguese]["LevelBonusWrongCities"] = "Leve um trem à estação errada {0} vezes";
        translation[Locales.Portuguese]["TooltipControlButton"] = "Modo Interruptor";
        translation[Locales.Portuguese]["TooltipBuildButton"] = "Modo Construtor";
        translation[Locales.Portuguese]["TooltipDestroyButton"] = "Modo Demolidor";
        translation[Locales.Portuguese]["TooltipAddTrainButton"] = "Agendar novo trem";
        translation[Locales.Portuguese]["TooltipPauseButton"] = "Pausa";
        translation[Locales.Portuguese]["TooltipResumeButton"] = "Continuar";
        translation[Locales.Portuguese]["TooltipMenuButton"] = "Abrir menu";
        translation[Locales.Portuguese]["TooltipTimeSlider"] = "Velocidade do jogo";
        translation[Locales.Portuguese]["TooltipExitButton"] = "Sair para o menu";
        translation[Locales.Portuguese]["TooltipContinueButton"] = "Continuar jogando";
        translation[Locales.Portuguese]["TooltipRestartButton"] = "Reiniciar nível";
        translation[Locales.Portuguese]["TooltipQuit"] = "Sair";
        translation[Locales.Portuguese]["TooltipClassic"] = "Modo Convencional.\nEnvie trens, complete objetivos extras e evite a falência.";
        translation[Locales.Portuguese]["TooltipSandbox"] = "Modo Livre, sem dinheiro ou taxas envolvidas.\nConstrua a ferrovia dos seus sonhos.";
        translation[Locales.Portuguese]["Classic"] = "Clássico";
        translation[Locales.Portuguese]["Sandbox"] = "Livre";
        translation[Locales.Portuguese]["SoundSettings"] = "Configurações de som";
        translation[Locales.Portuguese]["Effects"] = "Efeitos";
        translation[Locales.Portuguese]["Music"] = "Música";
        translation[Locales.Portuguese]["VideoSettings"] = "Configurações de vídeo";
        translation[Locales.Portuguese]["Resolution"] = "Resolução";
        translation[Locales.Portuguese]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Portuguese]["Quality"] = "Qualidade";
        translation[Locales.Portuguese]["InterfaceScale"] = "Escala da interface";
        translation[Locales.Portuguese]["ColorblindMode"] = "Modo daltônico";
        translation[Locales.Portuguese]["Fullscreen"] = "Tela cheia";
        translation[Locales.Portuguese]["Controls"] = "Controles";
        translation[Locales.Portuguese]["InvertZoom"] = "Inverter zoom";
        translation[Locales.Portuguese]["ScrollSpeed"] = "Velocidade de rolagem";
        translation[Locales.Portuguese]["ControlMode"] = "Modo Interruptor";
        translation[Locales.Portuguese]["BuildMode"] = "Modo Construtor";
        translation[Locales.Portuguese]["DemolitionMode"] = "Modo de Demolidor";
        translation[Locales.Portuguese]["AddTrain"] = "Agendar novo trem.";
        translation[Locales.Portuguese]["Pause"] = "Pausa";
        translation[Locales.Portuguese]["SpeedUp"] = "Acelerar";
        translation[Locales.Portuguese]["SpeedDown"] = "Desacelerar";
        translation[Locales.Portuguese]["NormalSpeed"] = "Velocidade normal";
        translation[Locales.Portuguese]["DoubleSpeed"] = "Velocidade x2";
        translation[Locales.Portuguese]["QuadSpeed"] = "Velocidade x4";
        translation[Locales.Portuguese]["Options"] = "Menu";
        translation[Locales.Portuguese]["QualityFastest"] = "Mais rápida";
        translation[Locales.Portuguese]["QualityGood"] = "Boa";
        translation[Locales.Portuguese]["QualityFantastic"] = "Fantástica";
        translation[Locales.Portuguese]["QualityRecommended"] = "Recomendada";
        translation[Locales.Portuguese]["QualityiPad_Low"] = "Mais rápida";
        translation[Locales.Portuguese]["QualityiPad_Medium"] = "Boa";
        translation[Locales.Portuguese]["QualityiPad_High"] = "Fantástica";
        translation[Locales.Portuguese]["Apply"] = "Aplicar";
        translation[Locales.Portuguese]["DeleteProgress"] = "Limpar progresso de jogo";
        translation[Locales.Portuguese]["Delete"] = "Confirmar";
        translation[Locales.Portuguese]["Cancel"] = "Cancelar";
        translation[Locales.Portuguese]["Tutorial1"] = "Conclua a via arrastando trilhos a partir do campo verde.";
        translation[Locales.Portuguese]["Tutorial2"] = "A construção de vias em blocos ocupados custa mais caro. Mude a rota arrastando os trilhos de volta";
        translation[Locales.Portuguese]["Tutorial3"] = "Crie ramificações e interruptores. Destrua os trilhos repetidos e os objetos no seu caminho.";
        translation[Locales.Portuguese]["Tutorial4"] = "Você pode parar um trem, inverter o seu sentido ou enviá-lo de novo.";
        translation[Locales.Portuguese]["Tutorial5"] = "Dirija os trens até as estações com a mesma cor.";
        translation[Locales.Portuguese]["Tutorial5CB"] = "Dirija os trens até as estações com a mesma letra.";
        translation[Locales.Portuguese]["Tutorial6"] = "Quanto mais rápido os trens chegam ao destino, \nmais dinheiro você ganha.";
        translation[Locales.Portuguese]["Tutorial7"] = "No final de cada ano, \nos impostos são pagos automaticamente.";
        translation[Locales.Portuguese]["Tutorial8"] = "Seu objetivo principal é concluir \na missão sem ir à falência.";
        translation[Locales.Portuguese]["Tutorial9"] = "Pagando uma taxa, você pode enviar um trem antes da hora.";
        translation[Locales.Portuguese]["Tutorial10"] = "Trem em espera. \nClique para enviar";
        translation[Locales.Portuguese]["Tutorial11"] = "Leve o trem à cidade azul.";
        translation[Locales.Portuguese]["Tutorial12"] = "Leve o trem à cidade vermelha.";
        translation[Locales.Portuguese]["Tutorial13"] = "Leve o trem à cidade amarela.";
        translation[Locales.Portuguese]["NotEnoughFunds"] = "Fundos insuficientes";
        // Formatting with 1200 gives Imposto anual: 1200.
        translation[Locales.Portuguese]["Bill"] = "Imposto anual: {0}";
        translation[Locales.Portuguese]["Loading"] = "Carregando";
        // Twelve lowercase abbreviations starting with jan. Split(',') followed by Trim gives
        // twelve names.
        translation[Locales.Portuguese]["Months"] = "jan, fev, mar, abr, mai, jun, jul, ago, set, out, nov, dec";
        translation[Locales.Portuguese]["UsageDisclaimer"] = "Versão {0}";
        translation[Locales.Portuguese]["level_1_1"] = "Lago";
        translation[Locales.Portuguese]["level_1_2"] = "Farol";
        translation[Locales.Portuguese]["level_1_3"] = "Castelo";
        translation[Locales.Portuguese]["level_1_4"] = "Pontes";
        translation[Locales.Portuguese]["level_1_5"] = "Vesúvio";
        translation[Locales.Portuguese]["level_1_6"] = "Aleatório (Europa)";
        translation[Locales.Portuguese]["level_2_1"] = "Corrida do ouro";
        translation[Locales.Portuguese]["level_2_2"] = "Detroit";
        translation[Locales.Portuguese]["level_2_3"] = "Ferrovia Ultramarina da Flórida";
        translation[Locales.Portuguese]["level_2_4"] = "Alasca";
        translation[Locales.Portuguese]["level_2_5"] = "A Grande Maçã";
        translation[Locales.Portuguese]["level_2_6"] = "Aleatório (América)";
        translation[Locales.Portuguese]["level_3_1"] = "As duas capitais";
        translation[Locales.Portuguese]["level_3_2"] = "Industrialização";
        translation[Locales.Portuguese]["level_3_3"] = "Retaguarda";
        translation[Locales.Portuguese]["level_3_4"] = "A cortina de ferro";
        translation[Locales.Portuguese]["level_3_5"] = "Vamos em frente!";
        translation[Locales.Portuguese]["level_3_6"] = "Aleatório (Rússia)";
        translation[Locales.Portuguese]["level_4_1"] = "Campo de arroz";
        translation[Locales.Portuguese]["level_4_2"] = "Yamato";
        translation[Locales.Portuguese]["level_4_3"] = "Fujiyama";
        translation[Locales.Portuguese]["level_4_4"] = "Sapporo 72";
        translation[Locales.Portuguese]["level_4_5"] = "Tóquio";
        translation[Locales.Portuguese]["level_4_6"] = "Aleatório (Japão)";
        translation[Locales.Portuguese]["level_5_1"] = "Reno";
        translation[Locales.Portuguese]["level_5_2"] = "Perigo!";
        // Typographic quotes, “ and ”, are ordinary characters in a C# literal and need no
        // escaping, unlike the straight quotes written as \" in other blocks.
        translation[Locales.Portuguese]["level_5_3"] = "Projeto “Breitspurbahn”";
        translation[Locales.Portuguese]["level_5_4"] = "Muro de Berlim";
        translation[Locales.Portuguese]["level_5_5"] = "Aeroporto de Frankfurt";
        translation[Locales.Portuguese]["level_5_6"] = "Aleatório (Alemanha)";

        // This is the Romanian dictionary, with the same key names as the blocks above.
        translation[Locales.Romanian] = new Dictionary<string, string>();
        translation[Locales.Romanian]["STEAM_ID"] = "romanian";
        translation[Locales.Romanian]["LocaleName"] = "Romana";
        translation[Locales.Romanian]["Language"] = "Limba";
        translation[Locales.Romanian]["Victory"] = "Misiune completata";
        translation[Locales.Romanian]["Defeat"] = "Misiune esuata";
        translation[Locales.Romanian]["Briefing"] = "Obiective avansate:";
        translation[Locales.Romanian]["Menu"] = "Meniu";
        translation[Locales.Romanian]["Continue"] = "Continua";
        translation[Locales.Romanian]["Restart"] = "Restarteaza";
        translation[Locales.Romanian]["Begin"] = "Start";
        translation[Locales.Romanian]["Finish"] = "Completeaza";
        translation[Locales.Romanian]["Settings"] = "Setari";
        translation[Locales.Romanian]["Quit"] = "Inchide";
        translation[Locales.Romanian]["MainMenu"] = "Meniu principal";
        translation[Locales.Romanian]["Passed"] = "Realizat";
        translation[Locales.Romanian]["Failed"] = "Esuat";
        translation[Locales.Romanian]["DefeatLimiterZeroBalanceMessage"] = "Esti falit.";
        translation[Locales.Romanian]["DefeatLimiterSpecialTrainCrashedMessage"] = "Trenul special s-a prabusit";
        // Formatting with 500 gives Castiga cel putin 500.
        translation[Locales.Romanian]["LevelBonusCollectMoney"] = "Castiga cel putin {0}.";
        translation[Locales.Romanian]["LevelBonusSpendMoney"] = "Cheltuieste cel putin {0}.";
        translation[Locales.Romanian]["LevelBonusNoCrashes"] = "Nu-ti prabusii trenurile";
        // Formatting with 3 gives Mai trimite pe sine inca 3 trenuri.
        translation[Locales.Romanian]["LevelBonusAdvancedTrains"] = "Mai trimite pe sine inca {0} trenuri.";
        translation[Locales.Romanian]["LevelBonusAdvancedTrain"] = "Mai trimite pe sine inca un tren";
        translation[Locales.Romanian]["LevelBonusRailsPainted"] = "Construieste {0} sau mai multe sine.";
        translation[Locales.Romanian]["LevelBonusNoRailsRemoving"] = "Nu distruge sinele";
        translation[Locales.Romanian]["LevelBonusNoTrainControl"] = "Nu oprii trenurile";
        translation[Locales.Romanian]["LevelBonusNoWrongCities"] = "Nu lasa un tren sa ajunga la statia gresita";
        translation[Locales.Romanian]["LevelBonusDestroyObjects"] = "Distruge obiecte in valoare de cel putin {0}.";
        translation[Locales.Romanian]["LevelBonusDoNotDestroyObjects"] = "Nu distruge obiecte cu o valoare totala de mai mult de {0}.";
        translation[Locales.Romanian]["LevelBonusNoPause"] = "Nu pauza";
        translation[Locales.Romanian]["LevelBonusCrashes"] = "Distruge {0} trenuri";
        // The placeholder comes before ori: formatting with 3 gives Du un tren la statia gresita 3
        // ori.
        translation[Locales.Romanian]["LevelBonusWrongCities"] = "Du un tren la statia gresita {0} ori";
        translation[Locales.Romanian]["TooltipControlButton"] = "Schimba modul";
        translation[Locales.Romanian]["TooltipBuildButton"] = "Modul de construit";
        translation[Locales.Romanian]["TooltipDestroyButton"] = "Modul de demolare";
        translation[Locales.Romanian]["TooltipAddTrainButton"] = "Anexeaza un tren in plus";
        translation[Locales.Romanian]["TooltipPauseButton"] = "Pauzeaza";
        translation[Locales.Romanian]["TooltipResumeButton"] = "Continua";
        translation[Locales.Romanian]["TooltipMenuButton"] = "Deschide meniul";
        translation[Locales.Romanian]["TooltipTimeSlider"] = "Viteza jocului";
        translation[Locales.Romanian]["TooltipExitButton"] = "Intra in meniu";
        translation[Locales.Romanian]["TooltipContinueButton"] = "Continua sa joci";
        translation[Locales.Romanian]["TooltipRestartButton"] = "Restarteaza nivelul";
        translation[Locales.Romanian]["TooltipQuit"] = "Iesi";
        // \n splits the tooltip into a heading and a summary line, as in the other Classic
        // tooltips.
        translation[Locales.Romanian]["TooltipClassic"] = "Mod de joc standard.\nTrimite trenuri sa-ti faca bani, completeaza obiective extra, nu intra in faliment";
        translation[Locales.Romanian]["TooltipSandbox"] = "Cutia cu nisip fara bani sau plati incluse.\nConstruieste-ti Calea Ferata a viselor tale";
        translation[Locales.Romanian]["Classic"] = "Clasic";
        translation[Locales.Romanian]["Sandbox"] = "Cutia cu nisip";
        translation[Locales.Romanian]["SoundSettings"] = "Setari audio";
        translation[Locales.Romanian]["Effects"] = "Efecte";
        translation[Locales.Romanian]["Music"] = "Muzica";
        translation[Locales.Romanian]["VideoSettings"] = "Setari Video";
        translation[Locales.Romanian]["Resolution"] = "Rezolutie";
        translation[Locales.Romanian]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Romanian]["Quality"] = "Calitate";
        translation[Locales.Romanian]["InterfaceScale"] = "Scara interfeței";
        translation[Locales.Romanian]["ColorblindMode"] = "Modul pentru daltonisti";
        translation[Locales.Romanian]["Fullscreen"] = "Tot ecranul";
        translation[Locales.Romanian]["Controls"] = "Controale";
        translation[Locales.Romanian]["InvertZoom"] = "Inverseaza zoomul";
        translation[Locales.Romanian]["ScrollSpeed"] = "Viteza derulari";
        translation[Locales.Romanian]["ControlMode"] = "Schimba modul";
        translation[Locales.Romanian]["BuildMode"] = "Modul de construit";
        translation[Locales.Romanian]["DemolitionMode"] = "Modul de demolare";
        translation[Locales.Romanian]["AddTrain"] = "Anexeaza un tren in plus";
        translation[Locales.Romanian]["Pause"] = "Pauzeaza";
        translation[Locales.Romanian]["SpeedUp"] = "Creste viteza";
        translation[Locales.Romanian]["SpeedDown"] = "Scade viteza";
        translation[Locales.Romanian]["NormalSpeed"] = "Viteza normala";
        translation[Locales.Romanian]["DoubleSpeed"] = "Viteza dubla";
        translation[Locales.Romanian]["QuadSpeed"] = "Viteza quadrupla";
        translation[Locales.Romanian]["Options"] = "Meniu";
        translation[Locales.Romanian]["QualityFastest"] = "Cel mai rapid";
        translation[Locales.Romanian]["QualityGood"] = "Bun";
        translation[Locales.Romanian]["QualityFantastic"] = "Fantastic";
        translation[Locales.Romanian]["QualityRecommended"] = "Recomandat";
        translation[Locales.Romanian]["QualityiPad_Low"] = "Cel mai rapid";
        translation[Locales.Romanian]["QualityiPad_Medium"] = "Bun";
        translation[Locales.Romanian]["QualityiPad_High"] = "Fantastic";
        translation[Locales.Romanian]["Apply"] = "Aplica";
        translation[Locales.Romanian]["DeleteProgress"] = "Sterge progresul jocului";
        translation[Locales.Romanian]["Delete"] = "Confirma";
        translation[Locales.Romanian]["Cancel"] = "Anuleaza";
        translation[Locales.Romanian]["Tutorial1"] = "Completeaza calea ferata tragand caiile de la tigla verde.";
        translation[Locales.Romanian]["Tutorial2"] = "Constructia pe tigle ocupate costa mai mult. Schimba-ti ruta tragand sinele inapoi.";
        translation[Locales.Romanian]["Tutorial3"] = "Creaza sine si manere. Demoleaza sinele care nu sunt ajutatoare, si obiectele din drumul tau.";
        translation[Locales.Romanian]["Tutorial4"] = "You can stop the train and reverse it, or start again. Poti sa opresti trenul sau sa-l dai inapoi, sau sa reincepi";
        translation[Locales.Romanian]["Tutorial5"] = "Directioneaza trenurile spre statiile de culori asemanatoare.";
        translation[Locales.Romanian]["Tutorial5CB"] = "Directioneaza trenul catre statia cu litera asemanatoare.";
        translation[Locales.Romanian]["Tutorial6"] = "Cu cat un tren ajunge la destinatie mai devreme, \ncu atat castigi mai multi bani.";
        translation[Locales.Romanian]["Tutorial7"] = "Taxele sunt platite in mod automat \nla finalul fiecarui an.";
        translation[Locales.Romanian]["Tutorial8"] = "Obiectivul tau primar este sa completezi \nmisiunea fara a iesii falit";
        translation[Locales.Romanian]["Tutorial9"] = "Pentru un pret, poti elibera un tren mai devreme";
        translation[Locales.Romanian]["Tutorial10"] = "Un tren asteapta. \nClick pentru a-l trimite afara.";
        translation[Locales.Romanian]["Tutorial11"] = "Du trenul spre orasul albastru";
        translation[Locales.Romanian]["Tutorial12"] = "Du trenul spre orasul rosu";
        translation[Locales.Romanian]["Tutorial13"] = "Du trenul spre orasul galben";
        translation[Locales.Romanian]["NotEnoughFunds"] = "Fonduri insuficiente";
        // Formatting with 1200 gives Taxa anuala: 1200.
        translation[Locales.Romanian]["Bill"] = "Taxa anuala: {0}";
        translation[Locales.Romanian]["Loading"] = "Se incarca";
        // Twelve abbreviations from Ian to Dec. Split(',') followed by Trim gives them in order.
        translation[Locales.Romanian]["Months"] = "Ian, Feb, Mar, Apr, Mai, Iun, Iul, Aug, Sep, Oct, Noi, Dec";
        translation[Locales.Romanian]["UsageDisclaimer"] = "Versiunea {0}";
        translation[Locales.Romanian]["level_1_1"] = "Lac";
        translation[Locales.Romanian]["level_1_2"] = "Far";
        translation[Locales.Romanian]["level_1_3"] = "Chateau";
        translation[Locales.Romanian]["level_1_4"] = "Poduri";
        translation[Locales.Romanian]["level_1_5"] = "Vesuvius";
        translation[Locales.Romanian]["level_1_6"] = "European la nimereala";
        translation[Locales.Romanian]["level_2_1"] = "Goana Dupa Aur";
        translation[Locales.Romanian]["level_2_2"] = "Detroit";
        translation[Locales.Romanian]["level_2_3"] = "Florida Overseas Railroad";
        translation[Locales.Romanian]["level_2_4"] = "Alaska";
        translation[Locales.Romanian]["level_2_5"] = "Marele Mar";
        translation[Locales.Romanian]["level_2_6"] = "American la nimereala";
        translation[Locales.Romanian]["level_3_1"] = "Cele doua capitale";
        translation[Locales.Romanian]["level_3_2"] = "Industrializare";
        translation[Locales.Romanian]["level_3_3"] = "In spate";
        translation[Locales.Romanian]["level_3_4"] = "Perdeaua de fier";
        translation[Locales.Romanian]["level_3_5"] = "Hai Sa-ncepem!";
        translation[Locales.Romanian]["level_3_6"] = "Rus";
        translation[Locales.Romanian]["level_4_1"] = "Camp de orez";
        translation[Locales.Romanian]["level_4_2"] = "Yamato";
        translation[Locales.Romanian]["level_4_3"] = "Fujiyama";
        translation[Locales.Romanian]["level_4_4"] = "Sapporo 72";
        translation[Locales.Romanian]["level_4_5"] = "Tokyo";
        translation[Locales.Romanian]["level_4_6"] = "Japonez la nimereala";
        translation[Locales.Romanian]["level_5_1"] = "Rhine";
        translation[Locales.Romanian]["level_5_2"] = "Achtung!";
        translation[Locales.Romanian]["level_5_3"] = "Proiectul \"Breitspurbahn\"";
        translation[Locales.Romanian]["level_5_4"] = "Zidul Berlinului";
        translation[Locales.Romanian]["level_5_5"] = "Aeroportul Frankfurt";
        translation[Locales.Romanian]["level_5_6"] = "German la nimereala";

        // This is the Chinese dictionary, with the same key names as the blocks above.
        translation[Locales.Chinese] = new Dictionary<string, string>();
        translation[Locales.Chinese]["STEAM_ID"] = "中文";
        translation[Locales.Chinese]["LocaleName"] = "中文";
        translation[Locales.Chinese]["Language"] = "语言";
        translation[Locales.Chinese]["Victory"] = "任务完成";
        translation[Locales.Chinese]["Defeat"] = "任务失败";
        // This uses the full-width colon ：, which is a different character from the ASCII colon in
        // the other Briefing texts.
        translation[Locales.Chinese]["Briefing"] = "高级目标：";
        translation[Locales.Chinese]["Menu"] = "菜单";
        translation[Locales.Chinese]["Continue"] = "继续";
        translation[Locales.Chinese]["Restart"] = "重新开始";
        translation[Locales.Chinese]["Begin"] = "开始";
        translation[Locales.Chinese]["Finish"] = "完成";
        translation[Locales.Chinese]["Settings"] = "设置";
        translation[Locales.Chinese]["Quit"] = "退出";
        translation[Locales.Chinese]["MainMenu"] = "主菜单";
        translation[Locales.Chinese]["Passed"] = "完成";
        translation[Locales.Chinese]["Failed"] = "失败";
        // Sentences in this block end with the ideographic full stop 。 rather than a period.
        translation[Locales.Chinese]["DefeatLimiterZeroBalanceMessage"] = "你已破产。";
        translation[Locales.Chinese]["DefeatLimiterSpecialTrainCrashedMessage"] = "专列已撞毁。";
        // Spaces around {0} keep the inserted number apart from the Chinese characters: formatting
        // with 500 gives 挣取至少 500。
        translation[Locales.Chinese]["LevelBonusCollectMoney"] = "挣取至少 {0}。";
        translation[Locales.Chinese]["LevelBonusSpendMoney"] = "花费至少 {0}。";
        translation[Locales.Chinese]["LevelBonusNoCrashes"] = "避免列车碰撞。";
        translation[Locales.Chinese]["LevelBonusAdvancedTrains"] = "调遣至少 {0} 趟额外列车。";
        translation[Locales.Chinese]["LevelBonusAdvancedTrain"] = "调遣至少一趟额外列车。";
        translation[Locales.Chinese]["LevelBonusRailsPainted"] = "建造 {0} 块或更多轨道铺片。";
        translation[Locales.Chinese]["LevelBonusNoRailsRemoving"] = "不要摧毁轨道。";
        translation[Locales.Chinese]["LevelBonusNoTrainControl"] = "不要停止列车。";
        translation[Locales.Chinese]["LevelBonusNoWrongCities"] = "不要让列车到错站。";
        translation[Locales.Chinese]["LevelBonusDestroyObjects"] = "摧毁总共值至少 {0} 的物体。";
        translation[Locales.Chinese]["LevelBonusDoNotDestroyObjects"] = "不要摧毁总共值至少 {0} 的物体。";
        translation[Locales.Chinese]["LevelBonusNoPause"] = "不使用暂停";
        translation[Locales.Chinese]["LevelBonusCrashes"] = "炸毁 {0} 趟列车";
        // The count sits between the word for train and the rest of the sentence, so the word
        // order again differs from English: formatting with 3 gives 让列车 3 次开到错误车站.
        translation[Locales.Chinese]["LevelBonusWrongCities"] = "让列车 {0} 次开到错误车站";
        translation[Locales.Chinese]["TooltipControlButton"] = "道岔模式";
        translation[Locales.Chinese]["TooltipBuildButton"] = "建造模式";
        translation[Locales.Chinese]["TooltipDestroyButton"] = "拆除模式";
        translation[Locales.Chinese]["TooltipAddTrainButton"] = "排定一趟额外列车";
        translation[Locales.Chinese]["TooltipPauseButton"] = "暂停";
        translation[Locales.Chinese]["TooltipResumeButton"] = "继续";
        translation[Locales.Chinese]["TooltipMenuButton"] = "打开菜单";
        translation[Locales.Chinese]["TooltipTimeSlider"] = "游戏速度";
        translation[Locales.Chinese]["TooltipExitButton"] = "退出至菜单";
        translation[Locales.Chinese]["TooltipContinueButton"] = "继续玩";
        translation[Locales.Chinese]["TooltipRestartButton"] = "重新开始关卡";
        translation[Locales.Chinese]["TooltipQuit"] = "退出";
        // \n follows the first sentence and its ideographic full stop. The commas on the second
        // line are full-width characters.
        translation[Locales.Chinese]["TooltipClassic"] = "标准游戏模式。\n调遣列车，完成额外目标，避免破产。";
        translation[Locales.Chinese]["TooltipSandbox"] = "不涉及金钱和费用的沙盒游戏模式。\n建造你的梦想铁路。";
        translation[Locales.Chinese]["Classic"] = "经典";
        translation[Locales.Chinese]["Sandbox"] = "沙盒";
        translation[Locales.Chinese]["SoundSettings"] = "声音设置";
        translation[Locales.Chinese]["Effects"] = "效果";
        translation[Locales.Chinese]["Music"] = "音乐";
        translation[Locales.Chinese]["VideoSettings"] = "视频设置";
        translation[Locales.Chinese]["Resolution"] = "分辨率";
        translation[Locales.Chinese]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Chinese]["Quality"] = "质量";
        translation[Locales.Chinese]["InterfaceScale"] = "界面尺寸";
        translation[Locales.Chinese]["ColorblindMode"] = "色盲模式";
        translation[Locales.Chinese]["Fullscreen"] = "全屏";
        translation[Locales.Chinese]["Controls"] = "控件";
        translation[Locales.Chinese]["InvertZoom"] = "反向缩放";
        translation[Locales.Chinese]["ScrollSpeed"] = "滚动速度";
        translation[Locales.Chinese]["ControlMode"] = "道岔模式";
        translation[Locales.Chinese]["BuildMode"] = "建造模式";
        translation[Locales.Chinese]["DemolitionMode"] = "拆除模式";
        translation[Locales.Chinese]["AddTrain"] = "排定一趟额外列车";
        translation[Locales.Chinese]["Pause"] = "暂停";
        translation[Locales.Chinese]["SpeedUp"] = "加速";
        translation[Locales.Chinese]["SpeedDown"] = "减速";
        translation[Locales.Chinese]["NormalSpeed"] = "常速";
        translation[Locales.Chinese]["DoubleSpeed"] = "双倍速";
        translation[Locales.Chinese]["QuadSpeed"] = "四倍速";
        translation[Locales.Chinese]["Options"] = "菜单";
        translation[Locales.Chinese]["QualityFastest"] = "最快";
        translation[Locales.Chinese]["QualityGood"] = "不错";
        translation[Locales.Chinese]["QualityFantastic"] = "棒极了";
        translation[Locales.Chinese]["QualityRecommended"] = "推荐";
        translation[Locales.Chinese]["QualityiPad_Low"] = "最快";
        translation[Locales.Chinese]["QualityiPad_Medium"] = "不错";
        translation[Locales.Chinese]["QualityiPad_High"] = "棒极了";
        translation[Locales.Chinese]["Apply"] = "应用";
        translation[Locales.Chinese]["DeleteProgress"] = "清除游戏进度";
        translation[Locales.Chinese]["Delete"] = "确认";
        translation[Locales.Chinese]["Cancel"] = "取消";
        translation[Locales.Chinese]["Tutorial1"] = "从绿色铺片区域开始拖轨道，完成轨道建造。";
        translation[Locales.Chinese]["Tutorial2"] = "在已有铺片上建造轨道花费更大。拖回轨道，改变路线";
        translation[Locales.Chinese]["Tutorial3"] = "建造汇合点和道岔。拆除多余轨道和挡路物体。";
        translation[Locales.Chinese]["Tutorial4"] = "你可以停止列车并掉头，或者再次启动。";
        translation[Locales.Chinese]["Tutorial5"] = "将列车开向颜色匹配的车站。";
        translation[Locales.Chinese]["Tutorial5CB"] = "将列车开向字母匹配的车站。";
        translation[Locales.Chinese]["Tutorial6"] = "列车到达目的地越早，\n挣的钱就越多。";
        translation[Locales.Chinese]["Tutorial7"] = "每年年底\n自动支付税金。";
        translation[Locales.Chinese]["Tutorial8"] = "你的首要目标是\n完成任务而且不破产。";
        translation[Locales.Chinese]["Tutorial9"] = "可提早发出列车，但需支付一定费用。";
        translation[Locales.Chinese]["Tutorial10"] = "待命列车。\n点击以调遣。";
        translation[Locales.Chinese]["Tutorial11"] = "让列车到达蓝色小镇。";
        translation[Locales.Chinese]["Tutorial12"] = "让列车到达红色小镇。";
        translation[Locales.Chinese]["Tutorial13"] = "让列车到达黄色小镇。";
        translation[Locales.Chinese]["NotEnoughFunds"] = "资金不足";
        // This uses a full-width colon with no space before the amount: formatting with 1200 gives
        // 年税：1200.
        translation[Locales.Chinese]["Bill"] = "年税：{0}";
        translation[Locales.Chinese]["Loading"] = "正在加载";
        // Full month names separated by bare commas with no spaces. Split(',') gives twelve parts
        // with nothing to trim.
        translation[Locales.Chinese]["Months"] = "一月,二月,三月,四月,五月,六月,七月,八月,九月,十月,十一月,十二月";
        translation[Locales.Chinese]["UsageDisclaimer"] = "版本 {0}";
        translation[Locales.Chinese]["level_1_1"] = "湖泊";
        translation[Locales.Chinese]["level_1_2"] = "灯塔";
        translation[Locales.Chinese]["level_1_3"] = "城堡";
        translation[Locales.Chinese]["level_1_4"] = "桥梁";
        translation[Locales.Chinese]["level_1_5"] = "维苏威火山";
        translation[Locales.Chinese]["level_1_6"] = "欧洲随机";
        translation[Locales.Chinese]["level_2_1"] = "淘金热";
        translation[Locales.Chinese]["level_2_2"] = "底特律";
        translation[Locales.Chinese]["level_2_3"] = "弗罗里达海外铁路";
        translation[Locales.Chinese]["level_2_4"] = "阿拉斯加";
        translation[Locales.Chinese]["level_2_5"] = "纽约";
        translation[Locales.Chinese]["level_2_6"] = "美国随机";
        translation[Locales.Chinese]["level_3_1"] = "两个首都";
        translation[Locales.Chinese]["level_3_2"] = "工业化";
        translation[Locales.Chinese]["level_3_3"] = "后方基地";
        translation[Locales.Chinese]["level_3_4"] = "铁幕";
        translation[Locales.Chinese]["level_3_5"] = "开始吧！";
        translation[Locales.Chinese]["level_3_6"] = "俄国随机";
        translation[Locales.Chinese]["level_4_1"] = "稻田";
        translation[Locales.Chinese]["level_4_2"] = "大和民族";
        translation[Locales.Chinese]["level_4_3"] = "富士山";
        // Digits and a space are mixed with Chinese characters, and the text is returned exactly
        // as written.
        translation[Locales.Chinese]["level_4_4"] = "72 年札幌";
        translation[Locales.Chinese]["level_4_5"] = "东京";
        translation[Locales.Chinese]["level_4_6"] = "日本随机";
        translation[Locales.Chinese]["level_5_1"] = "莱茵河";
        translation[Locales.Chinese]["level_5_2"] = "注意！";
        // Corner quotes, “ and ”, need no escaping in a C# literal.
        translation[Locales.Chinese]["level_5_3"] = "“宽轨铁路”工程";
        translation[Locales.Chinese]["level_5_4"] = "柏林墙";
        translation[Locales.Chinese]["level_5_5"] = "法兰克福机场";
        translation[Locales.Chinese]["level_5_6"] = "德国随机";

        // This is the Japanese dictionary, with the same key names as the blocks above.
        translation[Locales.Japanese] = new Dictionary<string, string>();
        translation[Locales.Japanese]["STEAM_ID"] = "日本語";
        translation[Locales.Japanese]["LocaleName"] = "日本語";
        translation[Locales.Japanese]["Language"] = "言語";
        translation[Locales.Japanese]["Victory"] = "ミッション完了";
        translation[Locales.Japanese]["Defeat"] = "ミッション失敗";
        translation[Locales.Japanese]["Briefing"] = "上級目標：";
        translation[Locales.Japanese]["Menu"] = "メニュー";
        translation[Locales.Japanese]["Continue"] = "コンティニュー";
        translation[Locales.Japanese]["Restart"] = "再挑戦";
        translation[Locales.Japanese]["Begin"] = "スタート";
        translation[Locales.Japanese]["Finish"] = "ゴール";
        translation[Locales.Japanese]["Settings"] = "設定";
        translation[Locales.Japanese]["Quit"] = "終了";
        translation[Locales.Japanese]["MainMenu"] = "メインメニュー";
        translation[Locales.Japanese]["Passed"] = "達成";
        translation[Locales.Japanese]["Failed"] = "失敗";
        translation[Locales.Japanese]["DefeatLimiterZeroBalanceMessage"] = "破産しました。";
        translation[Locales.Japanese]["DefeatLimiterSpecialTrainCrashedMessage"] = "特別列車に衝突事故が発生。";
        // The placeholder opens the string: formatting with 500 gives 500 以上を獲得する。, with the
        // number first, as the Japanese word order puts it.
        translation[Locales.Japanese]["LevelBonusCollectMoney"] = "{0} 以上を獲得する。";
        translation[Locales.Japanese]["LevelBonusSpendMoney"] = "{0} 以上を使う。";
        translation[Locales.Japanese]["LevelBonusNoCrashes"] = "列車事故を防ぐ。";
        // Formatting with 3 gives 列車を 3 本以上送り出す。, with a counter word following the number.
        translation[Locales.Japanese]["LevelBonusAdvancedTrains"] = "列車を {0} 本以上送り出す。";
        translation[Locales.Japanese]["LevelBonusAdvancedTrain"] = "列車を 1 本以上送り出す。";
        translation[Locales.Japanese]["LevelBonusRailsPainted"] = "線路タイルを {0} ヵ所以上敷設する。";
        translation[Locales.Japanese]["LevelBonusNoRailsRemoving"] = "線路を破壊しない。";
        translation[Locales.Japanese]["LevelBonusNoTrainControl"] = "列車を停止させない。";
        translation[Locales.Japanese]["LevelBonusNoWrongCities"] = "列車が間違った駅に到着するのを防ぐ。";
        translation[Locales.Japanese]["LevelBonusDestroyObjects"] = "{0} 以上の価値を持つオブジェクトを破壊する。";
        translation[Locales.Japanese]["LevelBonusDoNotDestroyObjects"] = "{0} 以上の価値を持つオブジェクトの破壊を防ぐ。";
        translation[Locales.Japanese]["LevelBonusNoPause"] = "一時停止を使わない";
        translation[Locales.Japanese]["LevelBonusCrashes"] = "列車 {0} 本 を爆破する";
        translation[Locales.Japanese]["LevelBonusWrongCities"] = "列車を間違った駅に {0} 回移動させる";
        translation[Locales.Japanese]["TooltipControlButton"] = "切り替えモード";
        translation[Locales.Japanese]["TooltipBuildButton"] = "建設モード";
        translation[Locales.Japanese]["TooltipDestroyButton"] = "解体モード";
        translation[Locales.Japanese]["TooltipAddTrainButton"] = "列車を予定に追加する";
        translation[Locales.Japanese]["TooltipPauseButton"] = "一時停止";
        translation[Locales.Japanese]["TooltipResumeButton"] = "再開";
        translation[Locales.Japanese]["TooltipMenuButton"] = "メニューを開く";
        translation[Locales.Japanese]["TooltipTimeSlider"] = "ゲームの速度";
        translation[Locales.Japanese]["TooltipExitButton"] = "メニューに戻る";
        translation[Locales.Japanese]["TooltipContinueButton"] = "ゲームを続ける";
        translation[Locales.Japanese]["TooltipRestartButton"] = "初めからやり直す";
        translation[Locales.Japanese]["TooltipQuit"] = "終了";
        // \n follows the first sentence, as in the other Classic tooltips.
        translation[Locales.Japanese]["TooltipClassic"] = "通常プレイモード。\n列車を送り出して、追加目標を達成しつつ、破産に注意。";
        translation[Locales.Japanese]["TooltipSandbox"] = "サンドボックス プレイモードではお金や料金は忘れましょう。\nあなたの夢の鉄道を建設できます。";
        translation[Locales.Japanese]["Classic"] = "クラシック";
        translation[Locales.Japanese]["Sandbox"] = "サンドボックス";
        translation[Locales.Japanese]["SoundSettings"] = "サウンド設定";
        // Effects and Music use the short Latin abbreviations SE and BGM here, stored like any
        // other text.
        translation[Locales.Japanese]["Effects"] = "SE";
        translation[Locales.Japanese]["Music"] = "BGM";
        translation[Locales.Japanese]["VideoSettings"] = "グラフィック設定";
        translation[Locales.Japanese]["Resolution"] = "解像度";
        translation[Locales.Japanese]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Japanese]["Quality"] = "画質";
        translation[Locales.Japanese]["InterfaceScale"] = "インターフェース倍率";
        translation[Locales.Japanese]["ColorblindMode"] = "色盲対応モード";
        translation[Locales.Japanese]["Fullscreen"] = "全画面";
        translation[Locales.Japanese]["Controls"] = "操作";
        translation[Locales.Japanese]["InvertZoom"] = "ズーム反転";
        translation[Locales.Japanese]["ScrollSpeed"] = "スクロール速度";
        translation[Locales.Japanese]["ControlMode"] = "切り替えモード";
        translation[Locales.Japanese]["BuildMode"] = "建設モード";
        translation[Locales.Japanese]["DemolitionMode"] = "解体モード";
        translation[Locales.Japanese]["AddTrain"] = "列車を予定に追加する";
        translation[Locales.Japanese]["Pause"] = "一時停止";
        translation[Locales.Japanese]["SpeedUp"] = "速度アップ";
        translation[Locales.Japanese]["SpeedDown"] = "速度ダウン";
        translation[Locales.Japanese]["NormalSpeed"] = "スピード通常";
        // Spaces surround the digit 2 in this label. It is text, not a format item.
        translation[Locales.Japanese]["DoubleSpeed"] = "スピード 2 倍";
        translation[Locales.Japanese]["QuadSpeed"] = "スピード 4 倍";
        translation[Locales.Japanese]["Options"] = "メニュー";
        translation[Locales.Japanese]["QualityFastest"] = "最速";
        translation[Locales.Japanese]["QualityGood"] = "良";
        translation[Locales.Japanese]["QualityFantastic"] = "最高";
        translation[Locales.Japanese]["QualityRecommended"] = "推奨";
        translation[Locales.Japanese]["QualityiPad_Low"] = "最速";
        translation[Locales.Japanese]["QualityiPad_Medium"] = "良";
        translation[Locales.Japanese]["QualityiPad_High"] = "最高";
        translation[Locales.Japanese]["Apply"] = "適用";
        translation[Locales.Japanese]["DeleteProgress"] = "ゲーム進行データをリセット";
        translation[Locales.Japanese]["Delete"] = "確定";
        translation[Locales.Japanese]["Cancel"] = "キャンセル";
        translation[Locales.Japanese]["Tutorial1"] = "線路は緑のタイルからドラッグして完成させられます。";
        translation[Locales.Japanese]["Tutorial2"] = "使用中のタイル上に線路を引こうとすると、コストが高くなります。線路の進路はドラッグした分を戻すことで修正できます。";
        translation[Locales.Japanese]["Tutorial3"] = "ジャンクションや分岐器を作りましょう。重複した線路や進路の邪魔になるオブジェクトは解体しちゃいましょう。";
        translation[Locales.Japanese]["Tutorial4"] = "列車を停車させてバックさせたり、初めからやり直したりできます。";
        translation[Locales.Japanese]["Tutorial5"] = "列車を合った色の駅へと誘導しましょう。";
        translation[Locales.Japanese]["Tutorial5CB"] = "列車を合った文字の駅へと誘導しましょう。";
        translation[Locales.Japanese]["Tutorial6"] = "列車が目的地に早く到達すればするほど、\n獲得できる金額が増えます。";
        translation[Locales.Japanese]["Tutorial7"] = "税金は毎年の終わりに\n自動的に支払われます。";
        translation[Locales.Japanese]["Tutorial8"] = "メイン目標は、破産せずに\nミッションを達成することになります。";
        translation[Locales.Japanese]["Tutorial9"] = "お金を支払うことで列車を通常よりも早く送り出すことができます。";
        translation[Locales.Japanese]["Tutorial10"] = "列車が待機中。\nクリックで送り出せます。";
        translation[Locales.Japanese]["Tutorial11"] = "列車を青色の町まで進める。";
        translation[Locales.Japanese]["Tutorial12"] = "列車を赤色の町まで進める。";
        translation[Locales.Japanese]["Tutorial13"] = "列車を黄色の町まで進める。";
        translation[Locales.Japanese]["NotEnoughFunds"] = "資金不足";
        // This uses an ASCII colon and a space, unlike the full-width colon in the Chinese Bill:
        // formatting with 1200 gives 年間税額: 1200.
        translation[Locales.Japanese]["Bill"] = "年間税額: {0}";
        translation[Locales.Japanese]["Loading"] = "読み込み中";
        // Each entry is a number plus the month character, separated by bare commas. Split(',')
        // gives twelve parts, 1月 to 12月.
        translation[Locales.Japanese]["Months"] = "1月,2月,3月,4月,5月,6月,7月,8月,9月,10月,11月,12月";
        translation[Locales.Japanese]["UsageDisclaimer"] = "バージョン {0}";
        translation[Locales.Japanese]["level_1_1"] = "湖";
        translation[Locales.Japanese]["level_1_2"] = "灯台";
        translation[Locales.Japanese]["level_1_3"] = "シャトー";
        translation[Locales.Japanese]["level_1_4"] = "橋";
        translation[Locales.Japanese]["level_1_5"] = "ヴェスヴィオ";
        translation[Locales.Japanese]["level_1_6"] = "ヨーロッパ ランダム";
        translation[Locales.Japanese]["level_2_1"] = "ゴールドラッシュ";
        translation[Locales.Japanese]["level_2_2"] = "デトロイト";
        translation[Locales.Japanese]["level_2_3"] = "フロリダ海上鉄道";
        translation[Locales.Japanese]["level_2_4"] = "アラスカ";
        translation[Locales.Japanese]["level_2_5"] = "ビッグアップル";
        translation[Locales.Japanese]["level_2_6"] = "アメリカ ランダム";
        translation[Locales.Japanese]["level_3_1"] = "二つの首都";
        translation[Locales.Japanese]["level_3_2"] = "産業化";
        translation[Locales.Japanese]["level_3_3"] = "後方";
        translation[Locales.Japanese]["level_3_4"] = "鉄のカーテン";
        translation[Locales.Japanese]["level_3_5"] = "さあ行こう！";
        translation[Locales.Japanese]["level_3_6"] = "ロシア ランダム";
        translation[Locales.Japanese]["level_4_1"] = "水田";
        translation[Locales.Japanese]["level_4_2"] = "大和";
        translation[Locales.Japanese]["level_4_3"] = "富士山";
        translation[Locales.Japanese]["level_4_4"] = "札幌 72";
        translation[Locales.Japanese]["level_4_5"] = "東京";
        translation[Locales.Japanese]["level_4_6"] = "日本 ランダム";
        translation[Locales.Japanese]["level_5_1"] = "ライン川";
        translation[Locales.Japanese]["level_5_2"] = "Achtung!";
        // Corner brackets, 「 and 」, quote the project name, so no escapes are needed.
        translation[Locales.Japanese]["level_5_3"] = "「ブライトシュプールバーン」計画";
        translation[Locales.Japanese]["level_5_4"] = "ベルリンの壁";
        translation[Locales.Japanese]["level_5_5"] = "フランクフルト空港";
        translation[Locales.Japanese]["level_5_6"] = "ドイツ ランダム";
        
        // This is the Turkish dictionary, the last block. After it, each of the thirteen enum
        // members has a dictionary in the table.
        translation[Locales.Turkish] = new Dictionary<string, string>();
        translation[Locales.Turkish]["STEAM_ID"] = "turkish";
        translation[Locales.Turkish]["LocaleName"] = "Türkçe";
        translation[Locales.Turkish]["Language"] = "Dil";
        translation[Locales.Turkish]["Victory"] = "Görev tamamlandı";
        translation[Locales.Turkish]["Defeat"] = "Görev başarısız";
        translation[Locales.Turkish]["Briefing"] = "Gelişmiş görevler:";
        translation[Locales.Turkish]["Menu"] = "Menü";
        translation[Locales.Turkish]["Continue"] = "Devam et";
        translation[Locales.Turkish]["Restart"] = "Yeniden başlat";
        translation[Locales.Turkish]["Begin"] = "Başlat";
        translation[Locales.Turkish]["Finish"] = "Bitir";
        translation[Locales.Turkish]["Settings"] = "Ayarlar";
        translation[Locales.Turkish]["Quit"] = "Çık";
        translation[Locales.Turkish]["MainMenu"] = "Ana menü";
        translation[Locales.Turkish]["Passed"] = "Başarıldı";
        translation[Locales.Turkish]["Failed"] = "Başarısız";
        translation[Locales.Turkish]["DefeatLimiterZeroBalanceMessage"] = "İflas ettiniz.";
        translation[Locales.Turkish]["DefeatLimiterSpecialTrainCrashedMessage"] = "Özel tren kaza yaptı.";
        // The verb follows the placeholder: formatting with 500 gives En az 500 kazanın.
        translation[Locales.Turkish]["LevelBonusCollectMoney"] = "En az {0} kazanın.";
        translation[Locales.Turkish]["LevelBonusSpendMoney"] = "En az {0} harcayın.";
        translation[Locales.Turkish]["LevelBonusNoCrashes"] = "Tren kazalarından kaçının.";
        translation[Locales.Turkish]["LevelBonusAdvancedTrains"] = "Fazladan en az {0} tren yola çıkarın.";
        translation[Locales.Turkish]["LevelBonusAdvancedTrain"] = "Fazladan en az bir tren yola çıkarın.";
        translation[Locales.Turkish]["LevelBonusRailsPainted"] = "{0} ya da daha fazla ray döşeyin.";
        translation[Locales.Turkish]["LevelBonusNoRailsRemoving"] = "Rayları yok etmeyin.";
        translation[Locales.Turkish]["LevelBonusNoTrainControl"] = "Trenleri durdurmayın.";
        translation[Locales.Turkish]["LevelBonusNoWrongCities"] = "Bir trenin yanlış istasyona varmasına müsaade etmeyin.";
        translation[Locales.Turkish]["LevelBonusDestroyObjects"] = "Toplamda en az {0} değerinde nesneyi yok edin.";
        translation[Locales.Turkish]["LevelBonusDoNotDestroyObjects"] = "Toplamda {0} değerinden fazla nesneyi yok etmeyin.";
        translation[Locales.Turkish]["LevelBonusNoPause"] = "Duraklama özelliğini kullanmayın";
        // The placeholder comes first: formatting with 3 gives 3 treni havaya uçurun.
        translation[Locales.Turkish]["LevelBonusCrashes"] = "{0} treni havaya uçurun";
        // Formatting with 3 gives Bir treni 3 defa yanlış istasyona ulaştırın.
        translation[Locales.Turkish]["LevelBonusWrongCities"] = "Bir treni {0} defa yanlış istasyona ulaştırın";
        translation[Locales.Turkish]["TooltipControlButton"] = "Mod değişimi";
        translation[Locales.Turkish]["TooltipBuildButton"] = "İnşa modu";
        translation[Locales.Turkish]["TooltipDestroyButton"] = "Yıkım modu";
        translation[Locales.Turkish]["TooltipAddTrainButton"] = "Ek bir tren seferi planlama";
        translation[Locales.Turkish]["TooltipPauseButton"] = "Duraklama";
        translation[Locales.Turkish]["TooltipResumeButton"] = "Devam etme";
        translation[Locales.Turkish]["TooltipMenuButton"] = "Menüyü açma";
        translation[Locales.Turkish]["TooltipTimeSlider"] = "Oyun hızı";
        translation[Locales.Turkish]["TooltipExitButton"] = "Menüden çıkış";
        translation[Locales.Turkish]["TooltipContinueButton"] = "Oynamaya devam etme";
        translation[Locales.Turkish]["TooltipRestartButton"] = "Bölümü yeniden başlatma";
        translation[Locales.Turkish]["TooltipQuit"] = "Çıkış";
        // \n splits the heading from the summary, as in the Classic tooltips of the other blocks.
        translation[Locales.Turkish]["TooltipClassic"] = "Standart Oynama modu.\nTrenleri yola çıkarın, ekstra görevleri tamamlayın, iflas etmekten kaçının.";
        translation[Locales.Turkish]["TooltipSandbox"] = "Sandbox Oyun modu para veya ödemelerle ilgili değildir.\nHayalinizdeki tren yolunu inşa edin.";
        translation[Locales.Turkish]["Classic"] = "Klasik";
        translation[Locales.Turkish]["Sandbox"] = "Sandbox";
        translation[Locales.Turkish]["SoundSettings"] = "Ses Ayarları";
        translation[Locales.Turkish]["Effects"] = "Efektler";
        translation[Locales.Turkish]["Music"] = "Müzik";
        translation[Locales.Turkish]["VideoSettings"] = "Görüntü Ayarları";
        translation[Locales.Turkish]["Resolution"] = "Çözünürlük";
        translation[Locales.Turkish]["ResolutionPattern"] = "{0} x {1}";
        translation[Locales.Turkish]["Quality"] = "Kalite";
        translation[Locales.Turkish]["InterfaceScale"] = "Arayüz Ölçeği";
        translation[Locales.Turkish]["ColorblindMode"] = "Renk körü modu";
        translation[Locales.Turkish]["Fullscreen"] = "Tam ekran";
        translation[Locales.Turkish]["Controls"] = "Kontroller";
        translation[Locales.Turkish]["InvertZoom"] = "Yakınlaştırmayı ters çevir";
        translation[Locales.Turkish]["ScrollSpeed"] = "Kaydırma hızı";
        translation[Locales.Turkish]["ControlMode"] = "Modu değiştir";
        translation[Locales.Turkish]["BuildMode"] = "İnşa modu";
        translation[Locales.Turkish]["DemolitionMode"] = "Yıkım modu";
        translation[Locales.Turkish]["AddTrain"] = "Fazladan bir tren seferi planla";
        translation[Locales.Turkish]["Pause"] = "Durakla";
        translation[Locales.Turkish]["SpeedUp"] = "Hızlandır";
        translation[Locales.Turkish]["SpeedDown"] = "Yavaşlat";
        translation[Locales.Turkish]["NormalSpeed"] = "Normal Hız";
        translation[Locales.Turkish]["DoubleSpeed"] = "İki Kat Hız";
        translation[Locales.Turkish]["QuadSpeed"] = "Dört Kat Hız";
        translation[Locales.Turkish]["Options"] = "Menü";
        translation[Locales.Turkish]["QualityFastest"] = "En Hızlı";
        translation[Locales.Turkish]["QualityGood"] = "İyi";
        translation[Locales.Turkish]["QualityFantastic"] = "Fantastik";
        translation[Locales.Turkish]["QualityRecommended"] = "Önerilen";
        translation[Locales.Turkish]["QualityiPad_Low"] = "En Hızlı";
        translation[Locales.Turkish]["QualityiPad_Medium"] = "İyi";
        translation[Locales.Turkish]["QualityiPad_High"] = "Fantastik";
        translation[Locales.Turkish]["Apply"] = "Uygula";
        translation[Locales.Turkish]["DeleteProgress"] = "Oyun ilerlemesini sil";
        translation[Locales.Turkish]["Delete"] = "Onayla";
        translation[Locales.Turkish]["Cancel"] = "İptal";
        translation[Locales.Turkish]["Tutorial1"] = "Yeşil bir kareden tutup rayları sürükleyerek ray hattını tamamlayın.";
        translation[Locales.Turkish]["Tutorial2"] = "Dolu karelere ray inşa etmek daha masraflıdır. Rayları geri sürükleyerek rotanızı değiştirin";
        translation[Locales.Turkish]["Tutorial3"] = "Birleşme noktaları ve makaslar oluşturun. Gereksiz rayları ve yolunuzdaki nesleri yıkın.";
        translation[Locales.Turkish]["Tutorial4"] = "Treni durdurabilir ve geri hareket ettirebilirsiniz, veya yeniden başlatabilirsiniz.";
        translation[Locales.Turkish]["Tutorial5"] = "Trenleri eşleşen renkteki istasyonlara yönlendirin.";
        translation[Locales.Turkish]["Tutorial5CB"] = "Trenleri eşleşen harfteki istasyonlara yönlendirin.";
        translation[Locales.Turkish]["Tutorial6"] = "Bir tren istikametine ne kadar erken varırsa, \no kadar fazla para kazanırsınız.";
        translation[Locales.Turkish]["Tutorial7"] = "Vergiler yıl sonunda \notomatik olarak ödenir.";
        translation[Locales.Turkish]["Tutorial8"] = "Ana göreviniz iflas etmeden \nbölümü tamamlamaktır.";
        translation[Locales.Turkish]["Tutorial9"] = "Ücret karşılığında, bir treni erkenden yola çıkarabilirsiniz.";
        translation[Locales.Turkish]["Tutorial10"] = "Tren beklemede. \nYola çıkarmak için tıklayın.";
        translation[Locales.Turkish]["Tutorial11"] = "Treni mavi kasabaya ulaştırın.";
        translation[Locales.Turkish]["Tutorial12"] = "Treni kırmızı kasabaya ulaştırın";
        translation[Locales.Turkish]["Tutorial13"] = "Treni sarı kasabaya ulaştırın";
        translation[Locales.Turkish]["NotEnoughFunds"] = "Yetersiz sermaye";
        // Formatting with 1200 gives Yıllık vergi: 1200.
        translation[Locales.Turkish]["Bill"] = "Yıllık vergi: {0}";
        translation[Locales.Turkish]["Loading"] = "Yükleniyor";
        // Twelve abbreviations from Ock to Ara, including Turkish letters such as Ş. Split(',')
        // followed by Trim gives twelve names.
        translation[Locales.Turkish]["Months"] = "Ock, Şbt, Mrt, Nsn, Mys, Haz, Tem, Ags, Eyl, Ekm, Ksm, Ara";
        translation[Locales.Turkish]["UsageDisclaimer"] = "Sürüm {0}";
        translation[Locales.Turkish]["level_1_1"] = "Göl";
        translation[Locales.Turkish]["level_1_2"] = "Deniz Feneri";
        translation[Locales.Turkish]["level_1_3"] = "Şato";
        translation[Locales.Turkish]["level_1_4"] = "Köprüler";
        translation[Locales.Turkish]["level_1_5"] = "Vezüv";
        translation[Locales.Turkish]["level_1_6"] = "Avrupalı rastgele";
        translation[Locales.Turkish]["level_2_1"] = "Altın Akını";
        translation[Locales.Turkish]["level_2_2"] = "Detroit";
        translation[Locales.Turkish]["level_2_3"] = "Florida Denizaşırı Demiryolu";
        translation[Locales.Turkish]["level_2_4"] = "Alaska";
        translation[Locales.Turkish]["level_2_5"] = "New York";
        translation[Locales.Turkish]["level_2_6"] = "Amerika rastgele";
        translation[Locales.Turkish]["level_3_1"] = "İki başkent";
        translation[Locales.Turkish]["level_3_2"] = "Sanayileşme";
        translation[Locales.Turkish]["level_3_3"] = "Cephe Ardı";
        translation[Locales.Turkish]["level_3_4"] = "Demir perde";
        translation[Locales.Turkish]["level_3_5"] = "Hadi Gidelim!";
        translation[Locales.Turkish]["level_3_6"] = "Rusya rastgele";
        translation[Locales.Turkish]["level_4_1"] = "Pirinç tarlası";
        translation[Locales.Turkish]["level_4_2"] = "Yamato";
        translation[Locales.Turkish]["level_4_3"] = "Fujiyama";
        translation[Locales.Turkish]["level_4_4"] = "Sapporo 72";
        translation[Locales.Turkish]["level_4_5"] = "Tokyo";
        translation[Locales.Turkish]["level_4_6"] = "Japon rastgele";
        translation[Locales.Turkish]["level_5_1"] = "Ren";
        translation[Locales.Turkish]["level_5_2"] = "Dikkat!";
        translation[Locales.Turkish]["level_5_3"] = "\"Breitspurbahn\" projesi";
        translation[Locales.Turkish]["level_5_4"] = "Berlin Duvarı";
        translation[Locales.Turkish]["level_5_5"] = "Frankfurt Havaalanı";
        // This is the last entry the constructor writes. When the constructor returns, the table
        // holds thirteen inner dictionaries and Current is still English, because any assignment
        // that triggered the constructor runs only after it finishes.
        translation[Locales.Turkish]["level_5_6"] = "Alman rastgele";
    }

    /// <summary>
    /// Each getter below reads Current once and does two lookups, first by language, then by key. A
    /// missing language or key throws KeyNotFoundException, and there is no fallback to English.
    /// The key literal repeats the property name, so a spelling slip in it compiles and fails only
    /// when the property is read. These properties have no setter, but the table behind them can
    /// still be written.
    /// </summary>
    public static string STEAM_ID  { get { return translation[Current]["STEAM_ID"]; } }
    /// <summary>
    /// Returns the selected language's name in that language. After Current is set to
    /// Locales.French, it returns Français.
    /// </summary>
    public static string LocaleName  { get { return translation[Current]["LocaleName"]; } }
    /// <summary>
    /// After Current changes from English to Russian, this returns Язык instead of Language, like
    /// every other getter.
    /// </summary>
    public static string Language  { get { return translation[Current]["Language"]; } }
    /// <summary>
    /// Victory and Defeat return complete texts, so no formatting is needed before display.
    /// </summary>
    public static string Victory  { get { return translation[Current]["Victory"]; } }
    public static string Defeat  { get { return translation[Current]["Defeat"]; } }
    public static string Briefing  { get { return translation[Current]["Briefing"]; } }
    public static string Menu  { get { return translation[Current]["Menu"]; } }
    public static string Continue  { get { return translation[Current]["Continue"]; } }
    public static string Restart  { get { return translation[Current]["Restart"]; } }
    public static string Begin  { get { return translation[Current]["Begin"]; } }
    public static string Finish  { get { return translation[Current]["Finish"]; } }
    public static string Settings  { get { return translation[Current]["Settings"]; } }
    public static string Quit  { get { return translation[Current]["Quit"]; } }
    public static string MainMenu  { get { return translation[Current]["MainMenu"]; } }
    public static string Passed  { get { return translation[Current]["Passed"]; } }
    public static string Failed  { get { return translation[Current]["Failed"]; } }
    public static string DefeatLimiterZeroBalanceMessage  { get { return translation[Current]["DefeatLimiterZeroBalanceMessage"]; } }
    public static string DefeatLimiterSpecialTrainCrashedMessage  { get { return translation[Current]["DefeatLimiterSpecialTrainCrashedMessage"]; } }
    /// <summary>
    /// This property, like the others whose text contains {0}, returns an unformatted pattern. The
    /// caller supplies the value through string.Format, and that call throws FormatException if no
    /// argument is given.
    /// </summary>
    public static string LevelBonusCollectMoney  { get { return translation[Current]["LevelBonusCollectMoney"]; } }
    public static string LevelBonusSpendMoney  { get { return translation[Current]["LevelBonusSpendMoney"]; } }
    public static string LevelBonusNoCrashes  { get { return translation[Current]["LevelBonusNoCrashes"]; } }
    /// <summary>
    /// Returns a pattern that takes a count. Its singular partner, LevelBonusAdvancedTrain on the
    /// next line, takes none.
    /// </summary>
    public static string LevelBonusAdvancedTrains  { get { return translation[Current]["LevelBonusAdvancedTrains"]; } }
    public static string LevelBonusAdvancedTrain  { get { return translation[Current]["LevelBonusAdvancedTrain"]; } }
    public static string LevelBonusRailsPainted  { get { return translation[Current]["LevelBonusRailsPainted"]; } }
    public static string LevelBonusNoRailsRemoving  { get { return translation[Current]["LevelBonusNoRailsRemoving"]; } }
    public static string LevelBonusNoTrainControl  { get { return translation[Current]["LevelBonusNoTrainControl"]; } }
    public static string LevelBonusNoWrongCities  { get { return translation[Current]["LevelBonusNoWrongCities"]; } }
    /// <summary>
    /// LevelBonusDestroyObjects and LevelBonusDoNotDestroyObjects each take one value, a lower
    /// bound and an upper bound respectively in the English texts.
    /// </summary>
    public static string LevelBonusDestroyObjects  { get { return translation[Current]["LevelBonusDestroyObjects"]; } }
    public static string LevelBonusDoNotDestroyObjects  { get { return translation[Current]["LevelBonusDoNotDestroyObjects"]; } }
    public static string LevelBonusNoPause  { get { return translation[Current]["LevelBonusNoPause"]; } }
    /// <summary>
    /// LevelBonusCrashes and LevelBonusWrongCities each take one count through {0}, placed at
    /// different points in the sentence depending on the language.
    /// </summary>
    public static string LevelBonusCrashes  { get { return translation[Current]["LevelBonusCrashes"]; } }
    public static string LevelBonusWrongCities  { get { return translation[Current]["LevelBonusWrongCities"]; } }
    /// <summary>
    /// The tooltip getters read keys that are distinct from ControlMode, BuildMode and the others,
    /// even where the English texts match.
    /// </summary>
    public static string TooltipControlButton  { get { return translation[Current]["TooltipControlButton"]; } }
    public static string TooltipBuildButton  { get { return translation[Current]["TooltipBuildButton"]; } }
    public static string TooltipDestroyButton  { get { return translation[Current]["TooltipDestroyButton"]; } }
    public static string TooltipAddTrainButton  { get { return translation[Current]["TooltipAddTrainButton"]; } }
    public static string TooltipPauseButton  { get { return translation[Current]["TooltipPauseButton"]; } }
    public static string TooltipResumeButton  { get { return translation[Current]["TooltipResumeButton"]; } }
    public static string TooltipMenuButton  { get { return translation[Current]["TooltipMenuButton"]; } }
    public static string TooltipTimeSlider  { get { return translation[Current]["TooltipTimeSlider"]; } }
    public static string TooltipExitButton  { get { return translation[Current]["TooltipExitButton"]; } }
    public static string TooltipContinueButton  { get { return translation[Current]["TooltipContinueButton"]; } }
    public static string TooltipRestartButton  { get { return translation[Current]["TooltipRestartButton"]; } }
    public static string TooltipQuit  { get { return translation[Current]["TooltipQuit"]; } }
    /// <summary>
    /// TooltipClassic and TooltipSandbox return text that contains a line feed, so the result is
    /// two lines.
    /// </summary>
    public static string TooltipClassic  { get { return translation[Current]["TooltipClassic"]; } }
    public static string TooltipSandbox  { get { return translation[Current]["TooltipSandbox"]; } }
    public static string Classic  { get { return translation[Current]["Classic"]; } }
    public static string Sandbox  { get { return translation[Current]["Sandbox"]; } }
    public static string SoundSettings  { get { return translation[Current]["SoundSettings"]; } }
    public static string Effects  { get { return translation[Current]["Effects"]; } }
    public static string Music  { get { return translation[Current]["Music"]; } }
    public static string VideoSettings  { get { return translation[Current]["VideoSettings"]; } }
    public static string Resolution  { get { return translation[Current]["Resolution"]; } }
    /// <summary>
    /// Returns a pattern that needs two arguments; one argument alone makes string.Format throw
    /// FormatException.
    /// </summary>
    public static string ResolutionPattern  { get { return translation[Current]["ResolutionPattern"]; } }
    public static string Quality  { get { return translation[Current]["Quality"]; } }
    public static string InterfaceScale  { get { return translation[Current]["InterfaceScale"]; } }
    public static string ColorblindMode  { get { return translation[Current]["ColorblindMode"]; } }
    public static string Fullscreen  { get { return translation[Current]["Fullscreen"]; } }
    public static string Controls  { get { return translation[Current]["Controls"]; } }
    public static string InvertZoom  { get { return translation[Current]["InvertZoom"]; } }
    public static string ScrollSpeed  { get { return translation[Current]["ScrollSpeed"]; } }
    public static string ControlMode  { get { return translation[Current]["ControlMode"]; } }
    public static string BuildMode  { get { return translation[Current]["BuildMode"]; } }
    public static string DemolitionMode  { get { return translation[Current]["DemolitionMode"]; } }
    public static string AddTrain  { get { return translation[Current]["AddTrain"]; } }
    public static string Pause  { get { return translation[Current]["Pause"]; } }
    public static string SpeedUp  { get { return translation[Current]["SpeedUp"]; } }
    public static string SpeedDown  { get { return translation[Current]["SpeedDown"]; } }
    public static string NormalSpeed  { get { return translation[Current]["NormalSpeed"]; } }
    public static string DoubleSpeed  { get { return translation[Current]["DoubleSpeed"]; } }
    public static string QuadSpeed  { get { return translation[Current]["QuadSpeed"]; } }
    public static string Options  { get { return translation[Current]["Options"]; } }
    public static string QualityFastest  { get { return translation[Current]["QualityFastest"]; } }
    public static string QualityGood  { get { return translation[Current]["QualityGood"]; } }
    public static string QualityFantastic  { get { return translation[Current]["QualityFantastic"]; } }
    public static string QualityRecommended  { get { return translation[Current]["QualityRecommended"]; } }
    /// <summary>
    /// The QualityiPad_ getters read their own keys, not QualityFastest and the others, so editing
    /// those texts leaves these results unchanged.
    /// </summary>
    public static string QualityiPad_Low  { get { return translation[Current]["QualityiPad_Low"]; } }
    public static string QualityiPad_Medium  { get { return translation[Current]["QualityiPad_Medium"]; } }
    public static string QualityiPad_High  { get { return translation[Current]["QualityiPad_High"]; } }
    public static string Apply  { get { return translation[Current]["Apply"]; } }
    public static string DeleteProgress  { get { return translation[Current]["DeleteProgress"]; } }
    public static string Delete  { get { return translation[Current]["Delete"]; } }
    public static string Cancel  { get { return translation[Current]["Cancel"]; } }
    /// <summary>
    /// There is one getter per tutorial number, and no method takes the number as a parameter.
    /// </summary>
    public static string Tutorial1  { get { return translation[Current]["Tutorial1"]; } }
    public static string Tutorial2  { get { return translation[Current]["Tutorial2"]; } }
    public static string Tutorial3  { get { return translation[Current]["Tutorial3"]; } }
    public static string Tutorial4  { get { return translation[Current]["Tutorial4"]; } }
    public static string Tutorial5  { get { return translation[Current]["Tutorial5"]; } }
    /// <summary>
    /// Tutorial5CB reads its own key. Which tutorial text is shown is decided by the caller, not by
    /// this class.
    /// </summary>
    public static string Tutorial5CB  { get { return translation[Current]["Tutorial5CB"]; } }
    public static string Tutorial6  { get { return translation[Current]["Tutorial6"]; } }
    public static string Tutorial7  { get { return translation[Current]["Tutorial7"]; } }
    public static string Tutorial8  { get { return translation[Current]["Tutorial8"]; } }
    public static string Tutorial9  { get { return translation[Current]["Tutorial9"]; } }
    public static string Tutorial10  { get { return translation[Current]["Tutorial10"]; } }
    public static string Tutorial11  { get { return translation[Current]["Tutorial11"]; } }
    public static string Tutorial12  { get { return translation[Current]["Tutorial12"]; } }
    public static string Tutorial13  { get { return translation[Current]["Tutorial13"]; } }
    public static string NotEnoughFunds  { get { return translation[Current]["NotEnoughFunds"]; } }
    /// <summary>
    /// Bill returns each language's own pattern. The German pattern spans several lines, so its
    /// formatted result is taller than the others.
    /// </summary>
    public static string Bill  { get { return translation[Current]["Bill"]; } }
    public static string Loading  { get { return translation[Current]["Loading"]; } }
    /// <summary>
    /// Months returns one comma-separated string, not an array. Splitting and trimming are left to
    /// the caller.
    /// </summary>
    public static string Months  { get { return translation[Current]["Months"]; } }
    /// <summary>
    /// Returns a pattern with one {0}. In the English block, the text around it is a version label.
    /// </summary>
    public static string UsageDisclaimer  { get { return translation[Current]["UsageDisclaimer"]; } }
    /// <summary>
    /// The level-name getters, one per level_G_N key, keep the underscores of their keys in the
    /// property names.
    /// </summary>
    public static string level_1_1  { get { return translation[Current]["level_1_1"]; } }
    public static string level_1_2  { get { return translation[Current]["level_1_2"]; } }
    public static string level_1_3  { get { return translation[Current]["level_1_3"]; } }
    public static string level_1_4  { get { return translation[Current]["level_1_4"]; } }
    public static string level_1_5  { get { return translation[Current]["level_1_5"]; } }
    /// <summary>
    /// This is the sixth level of the first group. The same position in the next four groups is
    /// read by level_2_6, level_3_6, level_4_6 and level_5_6.
    /// </summary>
    public static string level_1_6  { get { return translation[Current]["level_1_6"]; } }
    public static string level_2_1  { get { return translation[Current]["level_2_1"]; } }
    public static string level_2_2  { get { return translation[Current]["level_2_2"]; } }
    public static string level_2_3  { get { return translation[Current]["level_2_3"]; } }
    public static string level_2_4  { get { return translation[Current]["level_2_4"]; } }
    public static string level_2_5  { get { return translation[Current]["level_2_5"]; } }
    public static string level_2_6  { get { return translation[Current]["level_2_6"]; } }
    public static string level_3_1  { get { return translation[Current]["level_3_1"]; } }
    public static string level_3_2  { get { return translation[Current]["level_3_2"]; } }
    public static string level_3_3  { get { return translation[Current]["level_3_3"]; } }
    public static string level_3_4  { get { return translation[Current]["level_3_4"]; } }
    public static string level_3_5  { get { return translation[Current]["level_3_5"]; } }
    public static string level_3_6  { get { return translation[Current]["level_3_6"]; } }
    public static string level_4_1  { get { return translation[Current]["level_4_1"]; } }
    public static string level_4_2  { get { return translation[Current]["level_4_2"]; } }
    public static string level_4_3  { get { return translation[Current]["level_4_3"]; } }
    public static string level_4_4  { get { return translation[Current]["level_4_4"]; } }
    public static string level_4_5  { get { return translation[Current]["level_4_5"]; } }
    public static string level_4_6  { get { return translation[Current]["level_4_6"]; } }
    public static string level_5_1  { get { return translation[Current]["level_5_1"]; } }
    public static string level_5_2  { get { return translation[Current]["level_5_2"]; } }
    public static string level_5_3  { get { return translation[Current]["level_5_3"]; } }
    public static string level_5_4  { get { return translation[Current]["level_5_4"]; } }
    public static string level_5_5  { get { return translation[Current]["level_5_5"]; } }
    /// <summary>
    /// This is the last getter. Adding a text means a new entry in each language block that can be
    /// Current, plus one property here whose literal matches the key exactly.
    /// </summary>
    public static string level_5_6  { get { return translation[Current]["level_5_6"]; } }
}
