/*
 * Practice text is kept as public static string fields, grouped into one static class per key,
 * with slots named _1 to _4. The fields are neither const nor readonly, so any code in the program
 * can overwrite a slot at run time, and a reader sees whatever was assigned last; nothing here
 * guards concurrent writes. A slot declared without an initializer starts as null, so readers must
 * handle null as well as text. The classes share no state; each one's initializers run when that
 * class is first touched.
 */
using System;
using System.Collections.Generic;

namespace Typing.Master.Core
{
    /// <summary>
    /// One class for each key, named as in System.Windows.Input.Key (A to F and D0 to D9 are in
    /// LessonsData.cs). Its slots hold what the key types: ExtensionMethods.LoadNativeLanguageCharacter
    /// sets them at start and Constant.NextCharValue reads them. The strings they begin with are
    /// replaced there or never read.
    /// </summary>
    public static class G
    {
        /// <summary>
        /// Space-separated tokens built from the letters W, O, R, D and S in many orders and cases,
        /// such as "Word", "WordS" and "WORDS"; a case-sensitive comparison treats each of these as
        /// a different token.
        /// </summary>
        public static String _1 = "Word Words WordS WORDS wordS Wor Dwo WOR RO OW WO OWR RDS DSW WS RDSW RDW WRDS SWORD WSROD WRSOD WRODS WOSDR OSWOR";

        /// <summary>
        /// The final token ends in a question mark, the only character here that is neither a
        /// letter nor a space.
        /// </summary>
        public static String _2 = "Table Able Aghhell Ontology Cooperation Chair leader Teach Table Token Omen Maen Cateon Caomont Maegic Saagic Sindic Cop Hat Goal Aggor Gain Table Shahr faethem Mooooom Girl Wall water player chill life Biaaaa hope star note end chydfei chel schri charty chience chyther?";

        /// <summary>
        /// There is a double space after "Love" and a trailing space at the end; String.Split(' ')
        /// on this value returns an empty entry at each of those two points.
        /// </summary>
        public static String _3 = "Rain Hail Water Sand Earth Floider Leaf Word Love  Like Cake Apple Wa Lif Li Fe Lew Le Lie Life Lee Keep Keen Ep Ne Nee Sp Sen Bp Bee In On Ion Ton If Off Of For Or Free Re Ree Er We Wee Wen Set Ret Ten Pet ";

        public static String _4 = "Hi Honny I Dunno Unlike Think Thingking";
    }

    /// <summary>
    /// Each of H's four slots has an initializer, so none of them starts as null.
    /// </summary>
    public static class H
    {
        /// <summary>
        /// Tokens repeat, for example "Hui", and two double spaces occur; the text is stored
        /// exactly as written, duplicates included.
        /// </summary>
        public static String _1 = "Yes Wee Hah Ha Haw Hee Here Hu Hui Hi Hui Ha  Hay Hey  Ho Hoe He He Hu Hui Hi Hui Hui Hai";

        public static String _2 = "Home Hoe Sure Sir Sin Stir Chin Stin String Ring Rink Rind Rain Hai How High Hui Hurt Rest Heat Rent Rate Heart";
        public static String _3 = "Right Might Set Heart Height Head Huh Yah Hip Hop Ha Doo Door Cat Hat Poo Poor Which Wich Lah Kah Hee Are Arte Art Arta Artha Yehh Get Set Gat Gate Chat Ten Heat Hearston";

        /// <summary>
        /// A run of three spaces follows "Lab", so splitting on single spaces yields two empty
        /// entries there.
        /// </summary>
        public static String _4 = "Honny Ghonny Bhonny Doors Door Labratory Indian China America Lab   Honkang China Hi Hui Indian US Hi";

    }

    /// <summary>
    /// Only _4 lacks an initializer in this class.
    /// </summary>
    public static class I
    {
        public static String _1 = "It Its I Im Still Sill Silly Filly Lily Mine Mind Min Wine Wind In Inn Win Pin Din Bin Spin Is Ghi";
        public static String _2 = "Sit Silt Lit Fit Wit Will Rill Trill Mill Pill Lity Salt Hilth Lith End Mend Lend Pend  Bend Nile, Ship Chip Hip Hilp Mip Wave Hunk Hunter Huh Heee Huh Hee Hah Hooo Hoo Hoor Ghee Ghi Yeh Lil Hui Hoor Geee";
        public static String _3 = "Italy China Honkong Chinese Hotel Printf Int Long Id Sign Spine Line Lines Lined";
        /// <summary>
        /// This slot holds null until some other code assigns it.
        /// </summary>
        public static String _4;
    }

    /// <summary>
    /// J initializes only _1.
    /// </summary>
    public static class J
    {
        public static String _1 = "John John How Jew Hui Hijk What Huk Hujk Jhinnah Tukian Jack Jill Jethro Jessica Chijycching Foord Hujx Lixty Lord Ticket";
        /// <summary>
        /// The three uninitialized slots are declared in the order _2, _4, _3; declaration order
        /// has no effect on access by name, and all three start as null.
        /// </summary>
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// "Kaam" and "Keam" are separated by two spaces.
    /// </summary>
    public static class K
    {
        public static String _1 = "Kay Blak Lauck Kaam  Keam Kast Keen Kill Kind King Kane Kash Kear Khat Koin Khan What Kuch Har";
        public static String _2;
        public static String _4;
        public static String _3;
    }

    public static class L
    {
        public static String _1 = "Love Life Like Lux Luck List Let Lit Lost Last Lest Kell Line Life";
        public static String _2 = "Ladki Ladka Mardd Larki Lachar Kutta Kuttam Chudiya Loco Lok Lokh Lokhi Loch Lochi Lhoki Lek Liek Lick Looock Lop Lip Like Lol";
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// _1 to _3 carry text and _4 starts as null.
    /// </summary>
    public static class M
    {
        public static String _1 = "Mind Main Man Men Mean Make Mix Mak Mex Mock Mess Muck Mac Moc Mon Mop Moon Moac Mefia Hum Hu Hi Moon Meen Moog Mac Map Matic";
        public static String _2 = "Must Mist Most Myth Munk Monk Mech Hum";

        public static String _3 = "Monkey Mokia Tumhara Mah Mooh Majar Mac Model Map Samsungan Samsung Mind Mind Mine Mean Moon Maan Mooch";
        public static String _4;

    }

    public static class N
    {
        public static String _1 = "Night Nick No Yes Name Neam No Now No Nope Gone No No Na Nano What Who Whose";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Every slot of O is initialized.
    /// </summary>
    public static class O
    {
        public static String _1 = "Of Off Offer One One Hundred two Tree Thre Four Five Offen Over Over Nined Night night nighthhon Nighta Ninth Nightingill Eigth ";
        public static String _2 = "On Only Lone Gone Done Noon Non Non a one Job Job Joke jock Jack Not Once Chord Chain Chjord Ono Off O NO one Now Row Nord Ord";
        public static String _3 = "Like If Obluck Blockack Blackc Black Blank Bank Bunk Bunck Book Bock Ocken Why Woy Woi Woi Yoo Hoo Ooooo Oooh Ohh Ooo Oc Oek";

        /// <summary>
        /// Contains a double space after the first "Of" and tokens differing only in case, such as
        /// "OfF" and "Of".
        /// </summary>
        public static String _4 = "On Of  Of Of On One Off One On Offer Item Offset Off Over Onwards Surrender sadly Fo Of To For Of OfF On OoN OnN On Of Off Offf Offfs Offs";
    }

    /// <summary>
    /// Only _1, _3 and _4 are declared here, so a reference to Oem1._2 would not compile.
    /// </summary>
    public static class Oem1
    {
        /// <summary>
        /// The value holds only colons, semicolons and spaces.
        /// </summary>
        public static String _1 = ":: ;; ; : ; : :: ;; ; :::; ;; ::: ;: ;::;::: ;; :; ;:; ;:: ;: ;;::;; :;;:: ;;;;:::: ;: :;;:;; ;;:";

        public static String _3 = "; ;; ;; :: ;";

        /// <summary>
        /// The value opens with a semicolon and two spaces before ordinary words.
        /// </summary>
        public static String _4 = ";  hi how you";
    }

    public static class Oem3
    {
        /// <summary>
        /// The value holds only tildes, backticks and spaces.
        /// </summary>
        public static String _1 = "~ ~ ~ ~ ~ ~ ~~ ` `` ` `` `` ~~ `~~ ~`` ~` ~```` ``` ~~ `` ~ `` ` ~ ~~ `~ `` ~~ ``` ````";

        public static String _3 = "~` `~` ~ ~` ~ ````";

        public static String _4 = "~`QW~`  When then now then Who Whose ";
    }

    /// <summary>
    /// Only _1, _3 and _4 exist here too.
    /// </summary>
    public static class Oem5
    {
        /// <summary>
        /// In a regular C# literal "\\" is one backslash, so the source "\\\\" puts two consecutive
        /// backslashes into the value.
        /// </summary>
        public static String _1 = "/|''~|\\|\\|\\|/'\\| | |' \\\\'~ ''' |''`\\ / `\\ \\ `\\ ~| ~'/ ~ \\ ~ |` ` | \\' |  ' / `\\ ` ~ /'";

        public static String _3 = "`/ `\\ ` / |` | ' ~ \\ ' ~ | ~\\ ` ~|` ' \\ ~ hi ' ~ \\\\";

        public static String _4 = "hi ~\\ hi | hi how are you bitch";
    }

    /// <summary>
    /// Only _1, _3 and _4 are declared.
    /// </summary>
    public static class Oem6
    {
        /// <summary>
        /// The source run of eight backslashes becomes four in the value; the text also includes an
        /// exclamation mark, a pipe and a slash.
        /// </summary>
        public static String _1 = "''''''']]'''}'''''''''']]''}]\\][[{}}{[\\{{[[[\\\\\\\\]]}}{}]],}]',[\\][[]\\,,,\\,{{},\\}]{]{[,,\\\\[{,[{}}}{\\,{}{]{,[,'{\\}]]{}]\\[]\\[[\\['[['|/{\\'',\\[\\[\\!,]\\[,[{,}]}{[[,\\]],\\{]{{\\}]}\\[,}{{";

        /// <summary>
        /// Apart from brackets and commas, this value also contains a dollar sign and pipes.
        /// </summary>
        public static String _3 = ",{,[  ,,,,, {{[ }],,[,][,}[,]{[,{,,{ ,{\\,, ,,[ ,} \\},\\}\\, }\\,[ [ {}{ ,|\\ ,},\\\\{ }||[[,} {[ ]{[]{{ |\\|{\\{]',{]$ }[{{ }";

        public static String _4 = "hi, {} []";
    }

    /// <summary>
    /// This class declares only _1 and _3.
    /// </summary>
    public static class OemComma
    {
        /// <summary>
        /// The value is not one number: it has several comma runs and a token that starts with a
        /// period.
        /// </summary>
        public static String _1 = "10,000,000,000, 250,250.30,123,280,,, .123213,13213,";

        public static String _3 = ",hi,";
    }

    public static class OemMinus
    {
        /// <summary>
        /// "\\p" yields a backslash followed by the letter p, because the doubled backslash is
        /// consumed by the C# escape; the value itself holds no escape sequence.
        /// </summary>
        public static String _1 = "-- -::|-:'.-.-| - -==:;;/~-|| ~---:--- - -- - - !@#$%^&*()_+ -=:/.,';][\\p'oiuytrewqwertyui.,mnbbv-nasdfghjqwet-yiqwetyuiqwert-yqwetyuiq asxcvbhnm-,{}{:#$%^&*(_)(_+ #-.;;/';][\\\\';[][-=-";

        public static String _3 = "-=  -,:#.  -=]$^$[$Hi ()999(:(~-|   `~|";

        /// <summary>
        /// Words are joined by hyphens, with spacing around them that varies from one to three
        /// spaces.
        /// </summary>
        public static String _4 = "-  -hi-  -hi-  -how - are- you- its-too-simple|to-type-text";
    }

    public static class OemOpenBrackets
    {
        /// <summary>
        /// The \" near the end is an escaped double quote, so the value contains one literal
        /// double-quote character at that point.
        /// </summary>
        public static String _1 = "[,/]||{||}\\{\\{\\{\\:||::{::|'/||{|:[\\][[{\\'[[:][,/,{{,/[{:,'{'{{{[[{{{[:{}{[{{{'{{{\\:\\':[{{[{{[::{''[['{\",,{[,{[,},{,,{[[,{[{,',][,,{}{',";

        public static String _3 = "{{{{{\\[\\[[[ [],,} {}{,,[ { {\\{ [}||} ||| {{{{{{{ {{{ { { { { [ {  [ [ [  [ [ hi] {";

        public static String _4 = "{[ hi! { {";
    }

    public static class OemPeriod
    {
        /// <summary>
        /// Periods, commas, semicolons and apostrophes, ending with "000,,".
        /// </summary>
        public static String _1 = "..,. .,.,.,....,,,'',.,.,......,.........,,,,.,'.. .,.';,.;,,.;.;;...,.;.;...;,;,;,;.;.;.;..;..;,.,.,,.,.,.,,,.,.,.,.,.,,,;,,;,;,,,,,,,,,,,,,,,,,,,000,,";

        public static String _3 = ".. . .  ...  ...  ..  .  .    i hi ll coll;";

        public static String _4 = ". .. ... . ..your . hi. { } :bitch";
    }

    public static class OemPlus
    {
        /// <summary>
        /// Besides plus, minus, underscore and equals, digits also appear, as in "0-0+9-0+".
        /// </summary>
        public static String _1 = "+ ++++++ - --------- _ __+ ++-- -+ -+ +-+-_ = ++_= = == + -_+ +_- +- _+ -.-.-+ =-=- -+ 0-0+9-0+ =";

        public static String _3 = "++ = ++ +---";

        public static String _4 = "+ += -hi";
    }

    public static class OemQuestion
    {
        /// <summary>
        /// "//\\???" yields two slashes, one backslash and three question marks.
        /// </summary>
        public static String _1 = "? ?? ? ?? ?? ??? ???????::?? :: :: :: ::?:: :: ?:? :: :?: ???? ::{} {{{+}+}{}{{:::| ||||| //\\??? ????? ??????  ~ ~`~` ~ ~` ~` ~ ``` `` ` ~`";

        public static String _3 = "? ~` ??}aka? hi hhhhh";

        public static String _4 = "?hi ??";
    }

    public static class OemQuotes
    {
        /// <summary>
        /// The two \" escapes give straight double quotes around "{hi''}{}{''".
        /// </summary>
        public static String _1 = "'''' ''''' '' '' '' ''`hocus`pocus'' ::':: :' {':apple': \"{hi''}{}{''\" stupid'habilze'apple.";

        /// <summary>
        /// The value is the words curly quote wrapped in straight ASCII double quotes and followed
        /// by a period; the escapes produce no typographic quote marks.
        /// </summary>
        public static String _3 = "\"curly quote\".";

        /// <summary>
        /// A colon-wrapped word, then a double-quoted word, then a single-quoted word.
        /// </summary>
        public static String _4 = ":qwert:\"hwlleo\"'hola'";
    }

    /// <summary>
    /// _1 and _2 are initialized, while _4 and _3 start as null.
    /// </summary>
    public static class P
    {
        public static String _1 = "Path Pack Poop Pool Proof Pass Pest Ponk Ponu Panu Pones Pin Pink Pain ";

        public static String _2 = "Password Phone Piph Pyph Plomp Plomgy Pynoramix Peek Pica Peek Pen Pon Pen Poan";
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Only _1 is initialized in Q.
    /// </summary>
    public static class Q
    {
        public static String _1 = "Question Qwarks Quartz Quary Quarter Queen Quart Quash Quest Queam";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// _4 is the only null slot in R.
    /// </summary>
    public static class R
    {
        public static String _1 = "Rest Rese Resh Loris Lorties Loto Lota Light Right Warm Wurm Worm Burm Ram Warm Warms Earn Rarn Tarm ";
        public static String _2 = "Rake Roke Rick Rock Rack Rock Row Rock Rork Raw Loow Rawest Round Round";

        /// <summary>
        /// The first token is one long run of letters with no spaces.
        /// </summary>
        public static String _3 = "QwertyuioapsfdghrjkalzxcnvrvvbRT Ruptyrop Right RIGHT Rigt Rit Rt Loriem Rawest Rock Rang Rink Chrink Window Wink";
        public static String _4;

    }

    /// <summary>
    /// S initializes _1 to _3.
    /// </summary>
    public static class S
    {
        public static String _1 = "See See So So So See So See Seame Sees Assum Sorm ";
        public static String _2 = "Soose Seall Seek Sicks Salt Salk Seet Side Sideling Slide";
        /// <summary>
        /// The text is single "s" tokens, with one double space and a trailing space.
        /// </summary>
        public static String _3 = "s s s s s s s  s s s s s s s s s s s s s s s s ";
        public static String _4;

    }

    /// <summary>
    /// _4 and _3 start as null.
    /// </summary>
    public static class T
    {
        public static String _1 = "The Tha There Thim Rim Hip Him Tube Tab Tabs Hat";
        public static String _2 = "Teach Ticks Ticket Ticked Token Tording Thost Torm Tore Fortaure Tekst Text";
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Only _1 holds text.
    /// </summary>
    public static class U
    {
        public static String _1 = "Us Fus International Abbottabad Bangladesh India Usama Dund Dunked Druk";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Only _1 is set; it mixes upper- and lowercase starts.
    /// </summary>
    public static class V
    {
        public static String _1 = "Uv Davng Vanguard Var Vauk Vuoiyff Vuoguf Vdvnnnviug vuijgf huif";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// W initializes only _1.
    /// </summary>
    public static class W
    {
        public static String _1 = "Was Waz Waste Workers Waken Wake Wokhi Wuk Win Wijd Won Wage";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Only _1 holds text, mostly runs of x in mixed case.
    /// </summary>
    public static class X
    {
        public static String _1 = "Xxxxxx XxxxxxxxXX Xx Xss Xswerty Xswif Xsswff Xxxswerty";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Y initializes only _1.
    /// </summary>
    public static class Y
    {
        public static String _1 = "Yuph Yorthfu Yoke Yogiyum Yukje Yowk Yrk Yolk Youth Youths Yey York";
        public static String _2;
        public static String _4;
        public static String _3;

    }

    /// <summary>
    /// Only _1 holds text; the other three slots start as null.
    /// </summary>
    public static class Z
    {
        public static String _1 = "Zidd Zid Zidna Egaane Yehi Zssqwe Zsaw";
        public static String _2;
        public static String _4;
        public static String _3;

    }
}
