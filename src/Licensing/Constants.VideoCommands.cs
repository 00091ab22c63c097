/*
 * Turns an ordered list of image files into the ordered list of encoder command lines that render
 * them as one slideshow video. It queues an opening still of the first image, then walks
 * consecutive image pairs. For each pair it picks a transition from
 * Settings.Default.ImageTransition or from a per-pair override returned by GetSlideOverride, and
 * queues the commands for that transition, which write a segment file; an odd image count adds a
 * closing still. A join command then concatenates SegmentFiles, and optional per-slide audio from
 * the frmMain.Instance.fplVideoImages controls and optional background music are layered on
 * through a chain of temporary files. Command text is assembled from StringTable fragments,
 * formatted durations, pixel sizes and GUID-named temp paths, while SlideStartTimes, SegmentFiles,
 * TempFiles and Total carry state between the steps and out to the caller.
 */
namespace Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ConvertImagesToVideo4dots;
    using Settings = ConvertImagesToVideo4dots.Properties.Settings;

    internal partial class Constants
    {
        /// <summary>
        /// Builds the encoder command lines for the whole slideshow, in the order they must run:
        /// each command reads files written by earlier ones. The last command always writes
        /// outputFilepath. imageFiles must hold at least one path, or images[0] below throws. Side
        /// effects: SlideStartTimes is replaced, SegmentFiles and TempFiles are appended to, and Total is set. The
        /// caller's imageFiles list is cleared and reused, so after the loop it holds only the last
        /// pair handled. Settings.Default.ImageTransition and StayDuration are changed during the
        /// loop and put back after each pair.
        /// </summary>
        public List<string> BuildVideoCommands(
            string inputPath,
            string outputFilepath,
            List<string> imageFiles,
            string tempExtension,
            OutputFormatArgs videoFormat,
            OutputFormatArgs audioFormat,
            string backgroundMusicFilepath,
            bool loopBackgroundMusic)
        {
            // videoArgs is appended to nearly every command that writes a video file. audioArgs is
            // appended only to the two commands that write outputFilepath when background music is
            // mixed in, so a slideshow without music never receives the audio format's main
            // arguments.
            var videoArgs = videoFormat.MainArgs;
            var audioArgs = audioFormat.MainArgs;
            var commands = new List<string>();
            // command is a scratch string shared by all branches. Each branch resets it or assigns
            // a fresh value before building. The join command after the loop is an exception: it
            // stays pending in command until a later step decides which file it writes.
            var command = "";
            // images is a private copy taken before the loop, because imageFiles is cleared and
            // refilled for every pair. All index arithmetic over the whole slideshow reads images,
            // not imageFiles: pair + 1, pair + 2 and the last image.
            var images = new List<string>();
            // SlideStartTimes is rebuilt on every call. Entry k is the running time at which slide k
            // starts, and the audio offsets further down read it by slide index.
            SlideStartTimes = new List<decimal>();
            // totalDuration starts at zero and grows by each segment's length as the segments are
            // queued. Its value at the end of each pair is what SlideStartTimes records, and its
            // value after the loop becomes Total.
            var totalDuration = new decimal();
            for (int index = 0; index < imageFiles.Count; index++)
            {
                images.Add(imageFiles[index]);
            }

            // One generator is shared by all pairs, so transition 6 and the variants of transition
            // 3 draw from a single sequence across the whole slideshow.
            var random = new Random();
            random.Next(1, 14);
            // The transition and the stay duration are saved here. They are written back both
            // before and after each pair, so an override for one pair never carries over into the
            // next, and the settings hold these values again once the loop ends.
            var savedTransition = Settings.Default.ImageTransition;
            var savedStayDuration = Settings.Default.StayDuration;
            // The override fetched with index -1 belongs to the opening still of images[0], and
            // only its stay duration is used; its transition, if any, is ignored. The overrides
            // for pairs are fetched inside the loop with the pair index, starting at 0, so the two
            // numbering schemes do not overlap.
            var firstOverride = GetSlideOverride(-1);
            if (firstOverride != null && firstOverride.HasStayDuration)
            {
                Settings.Default.StayDuration = firstOverride.StayDuration;
            }

            // stayDuration keeps the numeric value for the time arithmetic, and stayText holds the
            // same value rendered for the command line. Both are refreshed inside the loop after
            // each pair's override is applied.
            var stayDuration = Settings.Default.StayDuration;
            // Every duration placed on a command line goes through this same recipe: ToString with
            // a format string from StringTable, then one StringTable substring replaced by
            // another. Keeping to the one recipe keeps all duration text on the command lines
            // formatted alike, whatever the current culture.
            var stayText = Settings.Default.StayDuration.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
            // The opening command shows images[0] alone for stayText. Its segment is the first one
            // added to SegmentFiles, so it plays first in the joined video.
            command = StringTable.Get(69127) + stayText + StringTable.Get(69152) + images[0] + StringTable.Get(69163);
            // SegmentFiles lists the segments that are joined into the slideshow. Its order is the
            // playback order.
            var firstSegment = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
            // The path combines the system temp folder with a new GUID and tempExtension, the same
            // pattern that names every intermediate file in this method. Only the final commands
            // after the join ever write outputFilepath itself.
            SegmentFiles.Add(firstSegment);
            // Most commands that write a file end with this tail: a StringTable fragment,
            // videoArgs, another fragment, the output path and a closing fragment. Transition 2
            // uses a different fragment before its path, and the last step of the no-music audio
            // chain has no videoArgs at all.
            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + firstSegment + StringTable.Get(46288);
            // SlideStartTimes starts as [0, stay]. Slide 0 starts at 0 and the first transition starts
            // when the first still ends. With stay 3 this is [0, 3].
            SlideStartTimes.Add(new decimal());
            SlideStartTimes.Add(stayDuration);
            // totalDuration now equals the opening still's length, for example 3 with a stay of 3.
            // It reads Settings.Default.StayDuration, which at this point already holds the stay
            // duration of the -1 override if one was set.
            totalDuration = totalDuration + Settings.Default.StayDuration;
            commands.Add(command);
            // Each iteration handles images[pair] and images[pair + 1], so n images give up to n -
            // 1 pairs. With a single image the body never runs and the slideshow is just the
            // opening still. Transition 1 moves pair forward by two extra steps and so can cover
            // three images in one iteration.
            for (var pair = 0; pair < images.Count - 1; pair++)
            {
                // After these three lines imageFiles[0] is the current image and imageFiles[1] is
                // the next one. Most branches read the pair through imageFiles and the locals
                // first and second, while transition 1 reads images directly so it can also reach
                // pair + 2.
                imageFiles.Clear();
                imageFiles.Add(images[pair]);
                imageFiles.Add(images[pair + 1]);
                // Resetting both values first means a pair without an override runs with the saved
                // settings, even when the previous pair or the opening still had changed them.
                Settings.Default.ImageTransition = savedTransition;
                Settings.Default.StayDuration = savedStayDuration;
                // HasTransition replaces the transition, and HasStayDuration replaces the stay duration.
                // Each can be set without the other.
                var slideOverride = GetSlideOverride(pair);
                if (slideOverride != null)
                {
                    if (slideOverride.HasTransition)
                    {
                        Settings.Default.ImageTransition = slideOverride.Transition;
                    }

                    if (slideOverride.HasStayDuration)
                    {
                        Settings.Default.StayDuration = slideOverride.StayDuration;
                    }
                }

                // Transition 6 stands for a random pick. Next(1, 14) excludes its upper bound, so
                // it yields 1 through 13; 6 itself has no branch of its own and is drawn again.
                // Values 0, 14, 15, 16 and 21 are never chosen this way.
                while (Settings.Default.ImageTransition == 6)
                {
                    // Because the draw repeats until the value differs from 6, each draw of 6
                    // costs one more number from the shared generator. That shifts every later
                    // draw, including the variant picks of transition 3.
                    Settings.Default.ImageTransition = random.Next(1, 14);
                }

                // The effect duration always comes straight from the settings; a slide override
                // can change only the transition and the stay duration, never this value.
                var effectDuration = Settings.Default.EffectDuration;
                var effectText = effectDuration.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                // Worked values for EffectDuration 2 and StayDuration 3: halfEffect is 1,
                // stayPlusEffect is 5 and stayPlusHalfEffect is 4. Each value also gets a text
                // form built with the same format recipe as stayText, and the branches pick
                // whichever ones they need.
                var halfEffect = effectDuration / 2;
                var halfEffectText = halfEffect.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                var stayPlusEffect = Settings.Default.StayDuration + effectDuration;
                var stayPlusHalfEffect = Settings.Default.StayDuration + halfEffect;
                var stayPlusEffectText = stayPlusEffect.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                var stayPlusHalfEffectText = stayPlusHalfEffect.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                // These two are refreshed after the override has been applied. This way the
                // branches below and the running total use this pair's stay duration rather than
                // the one of the opening still or of the previous pair.
                stayDuration = Settings.Default.StayDuration;
                stayText = Settings.Default.StayDuration.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                // Transition 1 reads up to three images straight from images and writes one
                // segment for all of them, then skips ahead. Example with six images and
                // transition 1 at pair 0: images 0, 1 and 2 go into one segment, and the next
                // iteration starts at pair 3 with images 3 and 4.
                if (Settings.Default.ImageTransition == 1)
                {
                    command = "";
                    command = command + StringTable.Get(69152) + images[pair] + StringTable.Get(69195);
                    // Inside the loop pair is at most images.Count - 2, so this test always passes
                    // and the next image is always an input. The third image, at pair + 2, is
                    // added only when it exists.
                    if (pair + 1 <= images.Count - 1)
                    {
                        command = command + StringTable.Get(69152) + images[pair + 1] + StringTable.Get(69195);
                    }

                    if (pair + 2 <= images.Count - 1)
                    {
                        command = command + StringTable.Get(69152) + images[pair + 2] + StringTable.Get(69195);
                    }

                    // The image is opened only to read its pixel size and is disposed at once.
                    // Image.FromFile keeps the file locked until Dispose, and the encoder later
                    // reads the same path.
                    var image = Image.FromFile(imageFiles[0]);
                    var width = image.Width;
                    var height = image.Height;
                    image.Dispose();
                    var aspectText = StringTable.Get(69200);
                    command = command + StringTable.Get(69213);
                    // The first image's width and height and the pair index are written into the
                    // filter text several times, so the text differs from one pair to the next.
                    // The digit 0 here, and 1 and 2 below, select the first, second and third
                    // input.
                    command = command + StringTable.Get(69256) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(69305) + pair.ToString() + StringTable.Get(69328) + 0 + StringTable.Get(69335) + aspectText + StringTable.Get(69527) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(69608) + width.ToString() + StringTable.Get(69625) + height.ToString() + StringTable.Get(69632) + pair.ToString() + StringTable.Get(69846);
                    if (pair + 1 <= images.Count - 1)
                    {
                        command = command + StringTable.Get(69851) + 1 + StringTable.Get(69854) + width.ToString() + StringTable.Get(69625) + height.ToString() + StringTable.Get(69998) + aspectText + StringTable.Get(70117) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(70180) + pair.ToString() + StringTable.Get(69846);
                    }
                    else
                    {
                        if (pair + 1 == images.Count)
                        {
                            command = command + StringTable.Get(70352) + pair.ToString() + StringTable.Get(70365) + pair.ToString() + StringTable.Get(70374);
                        }
                    }

                    // The third image's part of the filter is added only when images[pair + 2]
                    // exists. When pair + 2 equals images.Count, which is the last pair, a shorter
                    // closing fragment is used instead. With two images and pair 0, pair + 2 is 2,
                    // so that shorter fragment is the one used.
                    if (pair + 2 <= images.Count - 1)
                    {
                        command = command + StringTable.Get(69851) + 2 + StringTable.Get(69335) + aspectText + StringTable.Get(70117) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(69608) + width.ToString() + StringTable.Get(69625) + height.ToString() + StringTable.Get(70421) + pair.ToString() + StringTable.Get(70649) + pair.ToString() + StringTable.Get(70365) + pair.ToString() + StringTable.Get(70666) + pair.ToString() + StringTable.Get(70691) + pair.ToString() + StringTable.Get(70704) + pair.ToString() + StringTable.Get(70713) + pair.ToString() + StringTable.Get(70738) + pair.ToString() + StringTable.Get(70751) + pair.ToString() + StringTable.Get(70760);
                        command = command + StringTable.Get(70763);
                    }
                    else
                    {
                        if (pair + 2 == images.Count)
                        {
                            command = command + StringTable.Get(70352) + pair.ToString() + StringTable.Get(70704) + pair.ToString() + StringTable.Get(70374);
                        }
                    }

                    // This segment, like the one of transition 2, takes its extension from
                    // outputFilepath, while the opening still, the closing still and the other
                    // branches use tempExtension.
                    var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + Path.GetExtension(outputFilepath));
                    SegmentFiles.Add(segmentPath);
                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                    commands.Add(command);
                    // Together with the loop's own increment this advances pair by three. Only one
                    // SlideStartTimes entry is appended for this iteration.
                    pair = pair + 2;
                    // This branch adds the effect duration plus a fixed 10 to the running total,
                    // not the stay duration; with an effect of 2 the total grows by 12. The single
                    // SlideStartTimes entry for this iteration then covers all three images.
                    totalDuration = totalDuration + effectDuration + 10;
                }
                else
                {
                    // Transition 2 shows the current image for halfEffect and the next one for
                    // stay + halfEffect. With an effect of 2 and a stay of 3 these are 1 and 4.
                    // Both filter fragments that follow take halfEffectText.
                    if (Settings.Default.ImageTransition == 2)
                    {
                        command = "";
                        // first and second are just the indexes 0 and 1 into imageFiles, that is,
                        // the current image and the next one; the later branches use them the same
                        // way.
                        var first = 0;
                        var second = 1;
                        command = command + StringTable.Get(69127) + halfEffectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                        command = command + StringTable.Get(69127) + stayPlusHalfEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                        command = command + StringTable.Get(70808);
                        command = command + StringTable.Get(70845) + halfEffectText + StringTable.Get(70892);
                        command = command + StringTable.Get(70943) + halfEffectText + StringTable.Get(70988);
                        command = command + StringTable.Get(71039);
                        var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + Path.GetExtension(outputFilepath));
                        SegmentFiles.Add(segmentPath);
                        // This output tail uses a different fragment before the segment path than
                        // the other branches; the rest of the tail matches.
                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(71154) + segmentPath + StringTable.Get(46288);
                        commands.Add(command);
                        // The running total grows by effect + stay, for example 2 + 3 = 5. Most
                        // branches add this same amount. Transitions 1 and 21 add other amounts,
                        // and a transition value that matches no branch adds nothing.
                        totalDuration = totalDuration + effectDuration + stayDuration;
                    }
                    else
                    {
                        // Transition 0 feeds both images for stay + effect. Its filter uses the
                        // first image's pixel size together with effectText and
                        // stayPlusEffectText.
                        if (Settings.Default.ImageTransition == 0)
                        {
                            command = "";
                            var first = 0;
                            var second = 1;
                            command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                            command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                            var image = Image.FromFile(imageFiles[0]);
                            var width = image.Width;
                            var height = image.Height;
                            image.Dispose();
                            command = command + StringTable.Get(69213);
                            command = command + StringTable.Get(69256) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(71165) + stayPlusEffectText + StringTable.Get(71172);
                            command = command + StringTable.Get(71189) + effectText + StringTable.Get(71286) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(70892);
                            command = command + StringTable.Get(71317) + effectText + StringTable.Get(71286) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(70988);
                            command = command + StringTable.Get(71412);
                            var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                            SegmentFiles.Add(segmentPath);
                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                            commands.Add(command);
                            totalDuration = totalDuration + effectDuration + stayDuration;
                        }
                        else
                        {
                            // Transitions 7 to 14 share one shape. The current image is an input
                            // for effectText and the next image for stay + effect, and only the
                            // filter fragment appended after the common opening differs between
                            // them.
                            if (Settings.Default.ImageTransition == 7)
                            {
                                command = "";
                                var first = 0;
                                var second = 1;
                                command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                var image = Image.FromFile(imageFiles[0]);
                                image.Dispose();
                                command = command + StringTable.Get(69213);
                                // This fragment is also the first of the eight variants that
                                // transition 3 chooses from. Transitions 8 to 14 match variants 1
                                // to 7 in turn, so changing a fragment in one place without the
                                // other makes the two transitions drift apart.
                                command = command + StringTable.Get(71574) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(71674);
                                var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                SegmentFiles.Add(segmentPath);
                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                commands.Add(command);
                                totalDuration = totalDuration + effectDuration + stayDuration;
                            }
                            else
                            {
                                if (Settings.Default.ImageTransition == 8)
                                {
                                    command = "";
                                    var first = 0;
                                    var second = 1;
                                    command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                    command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                    var image = Image.FromFile(imageFiles[0]);
                                    image.Dispose();
                                    command = command + StringTable.Get(69213);
                                    command = command + StringTable.Get(71737) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(71831);
                                    var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                    SegmentFiles.Add(segmentPath);
                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                    commands.Add(command);
                                    totalDuration = totalDuration + effectDuration + stayDuration;
                                }
                                else
                                {
                                    if (Settings.Default.ImageTransition == 9)
                                    {
                                        command = "";
                                        var first = 0;
                                        var second = 1;
                                        command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                        command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                        var image = Image.FromFile(imageFiles[0]);
                                        image.Dispose();
                                        command = command + StringTable.Get(69213);
                                        command = command + StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(71988);
                                        var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                        SegmentFiles.Add(segmentPath);
                                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                        commands.Add(command);
                                        totalDuration = totalDuration + effectDuration + stayDuration;
                                    }
                                    else
                                    {
                                        if (Settings.Default.ImageTransition == 10)
                                        {
                                            command = "";
                                            var first = 0;
                                            var second = 1;
                                            command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                            command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                            var image = Image.FromFile(imageFiles[0]);
                                            image.Dispose();
                                            command = command + StringTable.Get(69213);
                                            command = command + StringTable.Get(72051) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153);
                                            var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                            SegmentFiles.Add(segmentPath);
                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                            commands.Add(command);
                                            totalDuration = totalDuration + effectDuration + stayDuration;
                                        }
                                        else
                                        {
                                            if (Settings.Default.ImageTransition == 11)
                                            {
                                                command = "";
                                                var first = 0;
                                                var second = 1;
                                                command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                var image = Image.FromFile(imageFiles[0]);
                                                image.Dispose();
                                                command = command + StringTable.Get(69213);
                                                command = command + StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(72202) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(72253);
                                                var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                SegmentFiles.Add(segmentPath);
                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                commands.Add(command);
                                                totalDuration = totalDuration + effectDuration + stayDuration;
                                            }
                                            else
                                            {
                                                if (Settings.Default.ImageTransition == 12)
                                                {
                                                    command = "";
                                                    var first = 0;
                                                    var second = 1;
                                                    command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                    command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                    var image = Image.FromFile(imageFiles[0]);
                                                    image.Dispose();
                                                    command = command + StringTable.Get(69213);
                                                    command = command + StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(72308) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(72153);
                                                    var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                    SegmentFiles.Add(segmentPath);
                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                    commands.Add(command);
                                                    totalDuration = totalDuration + effectDuration + stayDuration;
                                                }
                                                else
                                                {
                                                    if (Settings.Default.ImageTransition == 13)
                                                    {
                                                        command = "";
                                                        var first = 0;
                                                        var second = 1;
                                                        command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                        command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                        var image = Image.FromFile(imageFiles[0]);
                                                        image.Dispose();
                                                        command = command + StringTable.Get(69213);
                                                        command = command + StringTable.Get(71574) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(72359) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153);
                                                        var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                        SegmentFiles.Add(segmentPath);
                                                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                        commands.Add(command);
                                                        totalDuration = totalDuration + effectDuration + stayDuration;
                                                    }
                                                    else
                                                    {
                                                        if (Settings.Default.ImageTransition == 14)
                                                        {
                                                            command = "";
                                                            var first = 0;
                                                            var second = 1;
                                                            command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                            command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                            var image = Image.FromFile(imageFiles[0]);
                                                            image.Dispose();
                                                            command = command + StringTable.Get(69213);
                                                            command = command + StringTable.Get(71737) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(72410) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153);
                                                            var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                            SegmentFiles.Add(segmentPath);
                                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                            commands.Add(command);
                                                            totalDuration = totalDuration + effectDuration + stayDuration;
                                                        }
                                                        else
                                                        {
                                                            // Transition 3 builds the eight filter fragments of
                                                            // transitions 7 to 14, in that order, and appends
                                                            // one of them chosen at random. The inputs and
                                                            // durations are the same as for those transitions.
                                                            if (Settings.Default.ImageTransition == 3)
                                                            {
                                                                var variants = new List<string>();
                                                                variants.Add(StringTable.Get(71574) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(71674));
                                                                variants.Add(StringTable.Get(71737) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(71831));
                                                                variants.Add(StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(71988));
                                                                variants.Add(StringTable.Get(72051) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153));
                                                                variants.Add(StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(72202) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(72253));
                                                                variants.Add(StringTable.Get(71888) + effectText + StringTable.Get(71959) + effectText + StringTable.Get(72308) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(72153));
                                                                variants.Add(StringTable.Get(71574) + effectText + StringTable.Get(71645) + effectText + StringTable.Get(72359) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153));
                                                                variants.Add(StringTable.Get(71737) + effectText + StringTable.Get(71808) + effectText + StringTable.Get(72410) + effectText + StringTable.Get(72130) + effectText + StringTable.Get(72153));
                                                                command = "";
                                                                var first = 0;
                                                                var second = 1;
                                                                command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                                command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                                var image = Image.FromFile(imageFiles[0]);
                                                                image.Dispose();
                                                                command = command + StringTable.Get(69213);
                                                                // variantRandom is the same generator used for
                                                                // transition 6, not a new one, so picks made for
                                                                // earlier pairs shift the picks made for later ones.
                                                                var variantRandom = random;
                                                                // Next(0, variants.Count) returns 0 to 7, so each of
                                                                // the eight fragments can be picked. A pick of 2,
                                                                // for example, yields the same filter as transition
                                                                // 9.
                                                                command = command + variants[variantRandom.Next(0, variants.Count)];
                                                                var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                SegmentFiles.Add(segmentPath);
                                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                commands.Add(command);
                                                                totalDuration = totalDuration + effectDuration + stayDuration;
                                                            }
                                                            else
                                                            {
                                                                // Transition 4 builds a list with a single fragment
                                                                // and always appends variants[0]. Its inputs and
                                                                // durations are the same as for transitions 7 to 14.
                                                                if (Settings.Default.ImageTransition == 4)
                                                                {
                                                                    var variants = new List<string>();
                                                                    variants.Add(StringTable.Get(72455) + effectText + StringTable.Get(72657) + effectText + StringTable.Get(72696) + effectText + StringTable.Get(72657) + effectText + StringTable.Get(72787));
                                                                    command = "";
                                                                    var first = 0;
                                                                    var second = 1;
                                                                    command = command + StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(69195);
                                                                    command = command + StringTable.Get(69127) + stayPlusEffectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(69195);
                                                                    var image = Image.FromFile(imageFiles[0]);
                                                                    image.Dispose();
                                                                    command = command + StringTable.Get(69213);
                                                                    command = command + variants[0];
                                                                    var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                    SegmentFiles.Add(segmentPath);
                                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                    commands.Add(command);
                                                                    totalDuration = totalDuration + effectDuration + stayDuration;
                                                                }
                                                                else
                                                                {
                                                                    // Transition 21 queues seven commands for one pair
                                                                    // instead of one: a clip of each image, a still of
                                                                    // each image, a blend of the two clips, a pass over
                                                                    // the blend, and a join of both stills with that
                                                                    // result.
                                                                    if (Settings.Default.ImageTransition == 21)
                                                                    {
                                                                        var first = 0;
                                                                        var second = 1;
                                                                        // stillText is rebuilt from the setting with the
                                                                        // usual recipe. At this point it matches stayText,
                                                                        // since both read the same overridden stay duration.
                                                                        var stillText = Settings.Default.StayDuration.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                                                                        // Only segmentPath goes into SegmentFiles and is joined
                                                                        // into the slideshow. The six intermediate files go
                                                                        // to TempFiles alone.
                                                                        var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var firstClip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var secondClip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var firstStill = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var secondStill = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var blendPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        var fadePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                        // The two clip commands carry no duration from this
                                                                        // code, unlike the two still commands, which are
                                                                        // timed by stillText. All four use videoArgs and
                                                                        // write to their own temp paths.
                                                                        var firstClipCommand = StringTable.Get(72844) + imageFiles[first] + StringTable.Get(72881) + videoArgs + StringTable.Get(69190) + firstClip + StringTable.Get(46288);
                                                                        var secondClipCommand = StringTable.Get(72844) + imageFiles[second] + StringTable.Get(72881) + videoArgs + StringTable.Get(69190) + secondClip + StringTable.Get(46288);
                                                                        var firstStillCommand = StringTable.Get(69127) + stillText + StringTable.Get(69152) + imageFiles[first] + StringTable.Get(72881) + videoArgs + StringTable.Get(69190) + firstStill + StringTable.Get(46288);
                                                                        var secondStillCommand = StringTable.Get(69127) + stillText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(72881) + videoArgs + StringTable.Get(69190) + secondStill + StringTable.Get(46288);
                                                                        // The order of these commands matters. The blend
                                                                        // reads firstClip and secondClip, the next command
                                                                        // reads blendPath, and the join reads firstStill,
                                                                        // secondStill and fadePath, so every command is
                                                                        // queued after the commands that write its inputs.
                                                                        commands.Add(firstClipCommand);
                                                                        commands.Add(secondClipCommand);
                                                                        commands.Add(firstStillCommand);
                                                                        commands.Add(secondStillCommand);
                                                                        // The six intermediate paths go into TempFiles as
                                                                        // soon as their commands are queued. blendPath and
                                                                        // fadePath are recorded here even though their
                                                                        // commands are added a few lines later.
                                                                        TempFiles.Add(firstClip);
                                                                        TempFiles.Add(secondClip);
                                                                        TempFiles.Add(firstStill);
                                                                        TempFiles.Add(secondStill);
                                                                        TempFiles.Add(blendPath);
                                                                        TempFiles.Add(fadePath);
                                                                        var image = Image.FromFile(imageFiles[0]);
                                                                        var width = image.Width;
                                                                        var height = image.Height;
                                                                        image.Dispose();
                                                                        // The blend filter gets the first image's width and
                                                                        // height twice. It reads the two clips as its two
                                                                        // inputs.
                                                                        var blendCommand = StringTable.Get(69152) + firstClip + StringTable.Get(72950) + secondClip + StringTable.Get(72963) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(73046) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(74026) + videoArgs + StringTable.Get(69190) + blendPath + StringTable.Get(46288);
                                                                        commands.Add(blendCommand);
                                                                        var fadeCommand = StringTable.Get(69152) + blendPath + StringTable.Get(72881) + videoArgs + StringTable.Get(69190) + fadePath + StringTable.Get(46288);
                                                                        commands.Add(fadeCommand);
                                                                        // The join takes the first still, the second still
                                                                        // and the processed blend, in that order. A fixed
                                                                        // fragment supplies the filter that combines them.
                                                                        var joinCommand = StringTable.Get(69152) + firstStill + StringTable.Get(72950) + secondStill + StringTable.Get(72950) + fadePath + StringTable.Get(69195);
                                                                        joinCommand = joinCommand + StringTable.Get(75190);
                                                                        joinCommand = joinCommand + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                        SegmentFiles.Add(segmentPath);
                                                                        commands.Add(joinCommand);
                                                                        // The running total grows by 3 plus two stays, for
                                                                        // example 9 with a stay of 3. The effect duration is
                                                                        // not added in this branch.
                                                                        totalDuration = totalDuration + (3 + stayDuration + stayDuration);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Transition 15: the first part comes from the
                                                                        // current image sized to width × height. The second
                                                                        // part is the next image for the effect duration,
                                                                        // and the third is the next image for the stay
                                                                        // duration. The final command joins the three in
                                                                        // that order with a filter built from effectText.
                                                                        // Only the joined result enters SegmentFiles.
                                                                        if (Settings.Default.ImageTransition == 15)
                                                                        {
                                                                            var first = 0;
                                                                            var second = 1;
                                                                            var image = Image.FromFile(imageFiles[0]);
                                                                            var width = image.Width;
                                                                            var height = image.Height;
                                                                            image.Dispose();
                                                                            // The first part reads imageFiles[first] and is
                                                                            // sized with its width and height, but no duration
                                                                            // from this code is written into it.
                                                                            command = StringTable.Get(75289) + imageFiles[first] + StringTable.Get(75312) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(75532);
                                                                            var firstPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                            TempFiles.Add(firstPart);
                                                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + firstPart + StringTable.Get(46288);
                                                                            commands.Add(command);
                                                                            var secondPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                            TempFiles.Add(secondPart);
                                                                            // The second and third parts both show the next
                                                                            // image, for effectText and stayText, and use the
                                                                            // current image's width and height.
                                                                            command = StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(75565) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(69195);
                                                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + secondPart + StringTable.Get(46288);
                                                                            commands.Add(command);
                                                                            var thirdPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                            TempFiles.Add(thirdPart);
                                                                            command = StringTable.Get(69127) + stayText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(75565) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(69195);
                                                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + thirdPart + StringTable.Get(46288);
                                                                            commands.Add(command);
                                                                            command = StringTable.Get(69152) + firstPart + StringTable.Get(72950) + secondPart + StringTable.Get(72950) + thirdPart + StringTable.Get(69195);
                                                                            // The joining filter takes effectText twice and
                                                                            // combines the three parts in the order firstPart,
                                                                            // secondPart, thirdPart.
                                                                            command = command + StringTable.Get(75592) + effectText + StringTable.Get(75665) + effectText + StringTable.Get(75726);
                                                                            var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                            SegmentFiles.Add(segmentPath);
                                                                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                            commands.Add(command);
                                                                            // The total grows by effect + stay, the lengths of
                                                                            // the second and third parts; with 2 and 3 it grows
                                                                            // by 5.
                                                                            totalDuration = totalDuration + effectDuration + stayDuration;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Transition 16 follows the same three-part plan as
                                                                            // transition 15. The difference is that the first
                                                                            // part's command also receives a frame count,
                                                                            // together with the first image's size in different
                                                                            // fragments.
                                                                            if (Settings.Default.ImageTransition == 16)
                                                                            {
                                                                                var first = 0;
                                                                                var second = 1;
                                                                                var image = Image.FromFile(imageFiles[0]);
                                                                                var width = image.Width;
                                                                                var height = image.Height;
                                                                                image.Dispose();
                                                                                // frameCount is 25 times effectDuration, and the
                                                                                // cast to int drops any fraction. An effect of 2
                                                                                // gives 50, and an effect of 1.5 gives 37.5, which
                                                                                // is written as 37.
                                                                                var frameCount = 25 * effectDuration;
                                                                                var frames = ((int)frameCount).ToString();
                                                                                // The same frame count text is written three times
                                                                                // into the first part's filter, together with the
                                                                                // width and height.
                                                                                command = StringTable.Get(75289) + imageFiles[first] + StringTable.Get(75960) + frames + StringTable.Get(76134) + frames + StringTable.Get(76161) + frames + StringTable.Get(76170) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(76261);
                                                                                var firstPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                TempFiles.Add(firstPart);
                                                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + firstPart + StringTable.Get(46288);
                                                                                commands.Add(command);
                                                                                var secondPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                TempFiles.Add(secondPart);
                                                                                command = StringTable.Get(69127) + effectText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(75565) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(69195);
                                                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + secondPart + StringTable.Get(46288);
                                                                                commands.Add(command);
                                                                                var thirdPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                TempFiles.Add(thirdPart);
                                                                                command = StringTable.Get(69127) + stayText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(75565) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(69195);
                                                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + thirdPart + StringTable.Get(46288);
                                                                                commands.Add(command);
                                                                                command = StringTable.Get(69152) + firstPart + StringTable.Get(72950) + secondPart + StringTable.Get(72950) + thirdPart + StringTable.Get(69195);
                                                                                command = command + StringTable.Get(75592) + effectText + StringTable.Get(75665) + effectText + StringTable.Get(75726);
                                                                                var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                SegmentFiles.Add(segmentPath);
                                                                                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                                commands.Add(command);
                                                                                totalDuration = totalDuration + effectDuration + stayDuration;
                                                                            }
                                                                            else
                                                                            {
                                                                                // Transition 5 is like transition 16, but its second
                                                                                // part is also built from the next image with the
                                                                                // frame count and its own fragments, rather than as
                                                                                // a plain timed still.
                                                                                if (Settings.Default.ImageTransition == 5)
                                                                                {
                                                                                    var first = 0;
                                                                                    var second = 1;
                                                                                    var image = Image.FromFile(imageFiles[0]);
                                                                                    var width = image.Width;
                                                                                    var height = image.Height;
                                                                                    image.Dispose();
                                                                                    var frameCount = 25 * effectDuration;
                                                                                    var frames = ((int)frameCount).ToString();
                                                                                    command = StringTable.Get(75289) + imageFiles[first] + StringTable.Get(75960) + frames + StringTable.Get(76134) + frames + StringTable.Get(76161) + frames + StringTable.Get(76170) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(76261);
                                                                                    var firstPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                    TempFiles.Add(firstPart);
                                                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + firstPart + StringTable.Get(46288);
                                                                                    commands.Add(command);
                                                                                    var secondPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                    TempFiles.Add(secondPart);
                                                                                    command = StringTable.Get(75289) + imageFiles[second] + StringTable.Get(76304) + frames + StringTable.Get(76161) + frames + StringTable.Get(76170) + width.ToString() + StringTable.Get(50469) + height.ToString() + StringTable.Get(76498);
                                                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + secondPart + StringTable.Get(46288);
                                                                                    commands.Add(command);
                                                                                    var thirdPart = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                    TempFiles.Add(thirdPart);
                                                                                    // The third part is a plain still of the next image
                                                                                    // for stayText, as in transitions 15 and 16.
                                                                                    command = StringTable.Get(69127) + stayText + StringTable.Get(69152) + imageFiles[second] + StringTable.Get(75565) + width.ToString() + StringTable.Get(54348) + height.ToString() + StringTable.Get(69195);
                                                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + thirdPart + StringTable.Get(46288);
                                                                                    commands.Add(command);
                                                                                    command = StringTable.Get(69152) + firstPart + StringTable.Get(72950) + secondPart + StringTable.Get(72950) + thirdPart + StringTable.Get(69195);
                                                                                    command = command + StringTable.Get(75592) + effectText + StringTable.Get(75665) + effectText + StringTable.Get(75726);
                                                                                    var segmentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                                                                                    SegmentFiles.Add(segmentPath);
                                                                                    command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + segmentPath + StringTable.Get(46288);
                                                                                    commands.Add(command);
                                                                                    totalDuration = totalDuration + effectDuration + stayDuration;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One entry holding the running total is appended after every iteration, even when
                // the transition matched no branch and queued nothing. With a stay of 3 and an
                // effect of 2, the list after the first pair is [0, 3, 8].
                SlideStartTimes.Add(totalDuration);
                // Restoring here, and not only at the top of the next iteration, leaves
                // Settings.Default as it was saved once the loop ends. The trailing still below
                // reads these restored values.
                Settings.Default.ImageTransition = savedTransition;
                Settings.Default.StayDuration = savedStayDuration;
            }

            // Total is taken before the trailing still is added, so it does not include that
            // still's length.
            Total = totalDuration;
            // With an odd number of images the last image also gets its own still. With three
            // images, for example, pairs 0 and 1 are queued and then a still of images[2]; with an
            // even count no trailing still is added.
            if (images.Count % 2 == 1)
            {
                // The trailing still uses Settings.Default.StayDuration, which after any loop
                // iteration holds the saved value again. No per-slide stay override therefore
                // applies to it.
                var lastStayText = Settings.Default.StayDuration.ToString(StringTable.Get(54512)).Replace(StringTable.Get(48172), StringTable.Get(54351));
                command = StringTable.Get(69127) + lastStayText + StringTable.Get(69152) + images[images.Count - 1] + StringTable.Get(69163);
                var lastSegment = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                SegmentFiles.Add(lastSegment);
                command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + lastSegment + StringTable.Get(46288);
                commands.Add(command);
            }

            if (SegmentFiles.Count > 0)
            {
                // The join command is built in command but not finished here. Its output path is
                // added later, once it is known whether audio steps follow.
                command = "";
                // One input per segment, in SegmentFiles order, which is the playback order. Every joined
                // segment is also recorded in TempFiles.
                for (int index = 0; index < SegmentFiles.Count; index++)
                {
                    command = command + StringTable.Get(69152) + SegmentFiles[index] + StringTable.Get(69195);
                    TempFiles.Add(SegmentFiles[index]);
                }

                command = command + StringTable.Get(69213);
                // The stream references and the count written next are both derived from
                // SegmentFiles.Count. They stay in step with the inputs added above only if all three
                // loops use the same list.
                for (int index = 0; index < SegmentFiles.Count; index++)
                {
                    // Each input index gets its own stream reference. For example, three segments
                    // give references for 0, 1 and 2, and a count of 3 is written next.
                    command = command + StringTable.Get(69851) + index.ToString() + StringTable.Get(76543);
                }

                command = command + StringTable.Get(76554) + SegmentFiles.Count.ToString() + StringTable.Get(76573);
                // The video format's FilterArgs takes precedence. The audio format's FilterArgs is
                // used only when the video one is empty, and a null audio value counts as empty.
                // Whichever is used is prefixed with a separator fragment.
                command = command + (videoFormat.FilterArgs != string.Empty ? StringTable.Get(48172) + videoFormat.FilterArgs : (audioFormat.FilterArgs ?? "") != string.Empty ? StringTable.Get(48172) + audioFormat.FilterArgs : "");
                command = command + StringTable.Get(76590);
                // joinedVideo first names the join output. Each audio step moves it to its own
                // output, so it always names the newest file in the chain, and that is the file
                // the final command reads.
                var joinedVideo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                TempFiles.Add(joinedVideo);
                // addedAudio records whether the pending join command has been finished and
                // queued. It makes the join be added only once, at the first slide with audio, and
                // tells the later branches whether the join is still pending.
                var addedAudio = false;
                // The control index is used as the slide index into SlideStartTimes. For a control with
                // audio, SlideStartTimes[slide] throws if the index is not below SlideStartTimes.Count, and the
                // offset is only right when the controls are in image order.
                for (var slide = 0; slide < frmMain.Instance.fplVideoImages.Controls.Count; slide++)
                {
                    // The direct cast throws an InvalidCastException if the panel holds a control
                    // of any other type.
                    var videoImage = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[slide];
                    if (videoImage.AudioFilepath != string.Empty)
                    {
                        // At the first slide with audio, the pending join command is finished with
                        // joinedVideo as its output and queued, before the first audio command
                        // that reads it.
                        if (addedAudio == false)
                        {
                            command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + joinedVideo + StringTable.Get(46288);
                            commands.Add(command);
                        }

                        addedAudio = true;
                        var withAudio = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + tempExtension);
                        // Offset = start of the slide + its own delay, formatted with the
                        // invariant culture. With SlideStartTimes [0, 3, 7], slide 2 and a delay of 0.5,
                        // the offset is 7.5.
                        var audioOffset = Convert.ToString(SlideStartTimes[slide] + videoImage.AudioDelay, CultureInfo.InvariantCulture).Replace(StringTable.Get(48172), StringTable.Get(54351));
                        // Each audio command reads the previous video in the chain and the slide's
                        // audio file, starts that audio at audioOffset and writes withAudio. With
                        // audio on slides 1 and 3 the chain is: the join, then slide 1's audio,
                        // then slide 3's audio on top of that.
                        var audioCommand = StringTable.Get(69152) + joinedVideo + StringTable.Get(76635) + audioOffset + StringTable.Get(69152) + videoImage.AudioFilepath + StringTable.Get(76662) + videoArgs + StringTable.Get(76703);
                        // When ExtendVideoAudio is set, an extra fragment is appended to every
                        // audio command; otherwise nothing is added.
                        audioCommand = audioCommand + (Settings.Default.ExtendVideoAudio ? StringTable.Get(76744) : "");
                        audioCommand = audioCommand + StringTable.Get(69190) + withAudio + StringTable.Get(46288);
                        commands.Add(audioCommand);
                        TempFiles.Add(withAudio);
                        // Moving joinedVideo forward chains the steps, so the next audio command,
                        // or the final command, reads this file.
                        joinedVideo = withAudio;
                    }
                }

                if (backgroundMusicFilepath != string.Empty)
                {
                    // Without slide audio the join is still pending, so it is finished here with
                    // joinedVideo as its output and queued. A second command then reads that file
                    // with the music and writes outputFilepath with both videoArgs and audioArgs.
                    if (addedAudio == false)
                    {
                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + joinedVideo + StringTable.Get(46288);
                        commands.Add(command);
                        // In this branch the music path passes through NormalizeEntities before it
                        // goes on the command line. The other music branch inserts the path as
                        // given.
                        command = StringTable.Get(69152) + joinedVideo + StringTable.Get(76765) + NormalizeEntities(backgroundMusicFilepath) + StringTable.Get(76820);
                        // The filter arguments follow the same precedence as in the join command:
                        // video first, then audio, then nothing.
                        command = command + (videoFormat.FilterArgs != string.Empty ? StringTable.Get(48172) + videoFormat.FilterArgs : (audioFormat.FilterArgs ?? "") != string.Empty ? StringTable.Get(48172) + audioFormat.FilterArgs : "");
                        command = command + StringTable.Get(69195);
                        command = command + StringTable.Get(76873);
                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(47999) + audioArgs + StringTable.Get(69190) + outputFilepath + StringTable.Get(46288);
                        commands.Add(command);
                    }
                    else
                    {
                        // With slide audio, the music is mixed into the last file of the audio
                        // chain at a volume from FormatPercentage(BackgroundMusicVolume). The
                        // output again gets both videoArgs and audioArgs.
                        command = StringTable.Get(69152) + joinedVideo + StringTable.Get(72950) + backgroundMusicFilepath + StringTable.Get(76896) + FormatPercentage(Settings.Default.BackgroundMusicVolume) + StringTable.Get(76985);
                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(47999) + audioArgs + StringTable.Get(69190) + outputFilepath + StringTable.Get(46288);
                        commands.Add(command);
                    }
                }
                else
                {
                    if (addedAudio == false)
                    {
                        // With no audio at all, the pending join writes straight to
                        // outputFilepath. The list then ends with the join itself, one command
                        // shorter than in the music case.
                        command = command + StringTable.Get(47999) + videoArgs + StringTable.Get(69190) + outputFilepath + StringTable.Get(46288);
                        commands.Add(command);
                    }
                    else
                    {
                        // With slide audio but no music, one more command reads the end of the
                        // audio chain and writes outputFilepath. This command appends neither
                        // videoArgs nor audioArgs.
                        command = StringTable.Get(69152) + joinedVideo + StringTable.Get(77094) + outputFilepath + StringTable.Get(46288);
                        commands.Add(command);
                    }
                }
            }

            // Nothing is deleted or run here. The files named in SegmentFiles and TempFiles exist
            // only once the returned commands have been executed.
            return commands;
        }
    }
}
