/*
 * Turns a list of picture paths into encoder argument strings for a slideshow video, with the
 * layout chosen by the ImageTransition setting. Most styles write one command per group of
 * pictures. Each such command renders a 1280x960 clip into a temporary file named by a new GUID
 * and registers that file in the shared SegmentFiles list. Style 2 instead renders every picture
 * in one command straight to outputPath. After the style branch, if SegmentFiles holds any paths,
 * a last command concatenates those clips, in list order, into outputPath. The join reads files
 * that the earlier commands write, so the caller must run the returned commands in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
namespace Licensing
{
    partial class Constants
    {
        /// <summary>
        /// Builds encoder argument strings, without the executable name, for the transition style
        /// selected in ImageTransition. The per-clip commands come first and the join command, if
        /// any, comes last. Paths and filter graphs are wrapped in double quotes so spaces survive
        /// the command line.
        /// duration is inserted unquoted and must be a time value the encoder accepts, such as "10"
        /// or "00:00:10". Image.FromFile throws when the first picture is missing or unreadable,
        /// which aborts the whole build.
        /// </summary>
        public List<string> BuildTransitionCommands(string inputPath, string outputPath, List<string> imageFiles, string extension, string duration)
        {
            // Filled in rendering order: the clip commands of the chosen style come first and the
            // join command last. The join's inputs are the files those clip commands write, so the
            // list has to be run front to back, and each command must finish before the join
            // starts.
            List<string> commands = new List<string>();
            // One buffer shared by every branch. Each pass resets it to empty before appending
            // inputs, so no text from an earlier clip leaks into the next command.
            string argument = "";
            // Style 1 works on groups of three pictures. Every branch reads ImageTransition again
            // from the saved settings. A value that matches no branch here, such as 5 or 15, adds
            // no clip command at all and leaves only the join, which is built just when
            // SegmentFiles already holds paths.
            if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 1)
            {
                // i is the index of the first picture of a group and moves by 3. With 7 pictures i
                // takes 0, 3 and 6, giving groups of three, three and one. With 5 pictures it
                // takes 0 and 3, giving groups of three and two. An empty list skips the loop, so
                // Image.FromFile below is never reached.
                for (int i = 0; i < imageFiles.Count; i = i + 3)
                {
                    // Each group starts a fresh command.
                    argument = "";
                    // Both indexes can point past the end of imageFiles in the last group. They
                    // are read only after the Count checks below.
                    int secondIndex = i + 1;
                    int thirdIndex = i + 2;
                    // Pictures are passed in the order of imageFiles, each looped so that the clip
                    // lasts its duration; the indexes for the second and third input are checked
                    // against Count first.
                    argument = argument + "-loop 1 -i " + '"' + imageFiles[i] + '"' + " ";
                    // i + 1 <= Count - 1 is the same test as i + 1 < Count, which is true when the
                    // group has a second picture. Inputs are numbered per command, so whatever i
                    // is, the group's pictures are inputs 0, 1 and 2 of their own command.
                    if ((i + 1) <= (imageFiles.Count - 1))
                        argument = argument + "-loop 1 -i " + '"' + imageFiles[secondIndex] + '"' + " ";
                    // The third input is added only when i + 2 < Count, that is, for a full group
                    // of three.
                    if ((i + 2) <= (imageFiles.Count - 1))
                        argument = argument + "-loop 1 -i " + '"' + imageFiles[thirdIndex] + '"' + " ";

                    //Read size info
                    Image image = Image.FromFile(imageFiles[0]);
                    // The size comes from imageFiles[0] on every pass, not from the group's own
                    // pictures. Dispose runs right away because an Image loaded from a file keeps
                    // that file open until it is disposed.
                    int width = image.Width;
                    int height = image.Height;
                    image.Dispose();
                    // The canvas is fixed at 1280x960 (4:3), the same size the other styles write
                    // as literals. The join's concat filter needs equal frame sizes, so every clip
                    // must come out at this size.
                    int canvasWidth = 1280;
                    int canvasHeight = 960;
                    decimal targetWidth = canvasWidth;
                    decimal targetHeight = canvasHeight;
                    decimal targetAspect = targetWidth / targetHeight;
                    decimal pictureWidth = width;
                    decimal pictureHeight = height;
                    decimal pictureAspect = pictureWidth / pictureHeight;
                    decimal aspectWidth = new decimal(4);
                    decimal aspectHeight = new decimal(3);
                    decimal aspectScale = (targetWidth / targetHeight) / (pictureWidth / pictureHeight);
                    string xStep = aspectScale.ToString().Replace(",", ".");
                    decimal scaledHeight = pictureHeight * targetAspect;
                    int scaledPixelHeight = (int)scaledHeight;
                    // From here on, the zoompan x expressions use xStep = "-1", so "x-" + xStep reads
                    // x--1, a step of one pixel per frame.
                    xStep = "-1";

                    // The filter graph is opened with a double quote here and closed just before
                    // -map. The whole graph, with its spaces and semicolons, therefore reaches the
                    // encoder as one argument.
                    argument = argument + " -filter_complex " + '"';
                    int clipCount = 0;
                    // Builds the group's base layer. nullsrc gives an empty 1280x960 source named
                    // null{i}. Input 0 goes through zoompan, whose zoom expression uses 2 and
                    // pzoom, the zoom of the previous output frame. Its y stays put while pzoom is
                    // at least 1 and otherwise steps up one pixel per frame, never below 0. d=1
                    // makes one output frame per input frame. pad fills the canvas from the
                    // top-left, setsar=1 makes the pixels square, and the overlay on the null
                    // source yields base{i}.
                    argument = argument + "nullsrc=size=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + "[null" + i.ToString() + "]; [" + 0 + ":v]zoompan=z='2'-pzoom:x='if(gte(pzoom,1),x,max(x-" + xStep + ",0))':y='if(gte(pzoom,1),y,max(y-1,0))':d=1:s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + ", pad=" + canvasWidth.ToString() + ":" + canvasHeight.ToString() + ":0:0,setsar=1[pic" + i.ToString() + "]; [null" + i.ToString() + "][pic" + i.ToString() + "]overlay[base" + i.ToString() + "]; ";

                    // The second picture is scaled to the canvas first and then zoompanned. Here
                    // the x expression reads x+-1, so while pzoom is above 1 the window moves one
                    // pixel left per frame and stops at 0. The result, zoom{i}, is not drawn yet;
                    // the two- or three-picture branch below decides where it goes.
                    if ((i + 1) <= (imageFiles.Count - 1))
                    {
                        argument = argument + " [" + 1 + ":v]scale=" + canvasWidth.ToString() + ":" + canvasHeight.ToString() + ",zoompan=z='2'-pzoom:x='if(lte(pzoom,1),x,max(x+" + xStep + ",0))':d=1:s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + ",setsar=1[zoom" + i.ToString() + "]; ";
                    }
                    else if ((i + 1) == imageFiles.Count)
                    {
                        // A group of exactly one picture copies the base into BM, the label mapped.
                        argument = argument + "  [base" + i.ToString() + "]copy[BM]";
                    }

                    // When a third picture exists, this branch writes the final [BM]; a group of
                    // exactly two is finished by the else-if below. For a group of one neither
                    // branch runs, because i + 2 then equals Count + 1.
                    if ((i + 2) <= (imageFiles.Count - 1))
                    {
                        // Input 2 is zoomed like input 0 but with only an x expression, padded to
                        // the canvas from the top-left and turned into rgba, a format with an
                        // alpha channel, as top{i}. The base is copied to BM{i}, top{i} is laid
                        // over it at 0,0, and the result, still named BM{i}, is converted to
                        // yuv420p. In the blend below, A is the BM1 pixel and B the BM0 pixel.
                        // st(0,255) stores 255 in variable 0 and returns it when X-1 equals W/2;
                        // ld(0) reads the stored value back everywhere else.
                        argument = argument + " [" + 2 + ":v]zoompan=z='2'-pzoom:x='if(gte(pzoom,1),x,max(x-" + xStep + ",0))':d=1:s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + ", pad=" + canvasWidth.ToString() + ":" + canvasHeight.ToString() + ":0:0,format=rgba[top" + i.ToString() +
                                              "]; [base" + i.ToString() + "]copy[BM" + i.ToString() +
                                              "]; [BM" + i.ToString() + "][top" + i.ToString() + "]overlay=x=0:y=0[BM" + i.ToString() +
                                              "]; [BM" + i.ToString() + "]format=yuv420p[BM" + i.ToString() +
                                              "]; [BM" + i.ToString() + "]";
                        // The second picture, zoomed to 1280x960, is stacked beside its vertical
                        // mirror with hstack, scaled back to 1280x960 and blended over BM1.
                        argument = argument + "copy[BM1]; " +
                                              "[zoom" + i.ToString() + "]format=yuv420p,split=2[zoom0t][zoom0b]; " +
                                              "[zoom0b]vflip[zoom0bb]; " +
                                              "[zoom0t][zoom0bb]hstack,scale=1280:960,setsar=1[BM0]; " +
                                              "[BM1][BM0]blend=all_expr='A*(if(eq(X-1,W/2),st(0,255),ld(0)))+B*(1-(if(eq(X-1,W/2),st(0,255),ld(0))))',format=yuv420p[BM]";
                    }
                    else if ((i + 2) == imageFiles.Count)
                    {
                        // A group of exactly two pictures overlays the second one on the base at the
                        // top-left.
                        argument = argument + "  [base" + i.ToString() + "][zoom" + i.ToString() + "]overlay=x=0:y=0[BM]";
                    }

                    clipCount++;

                    // Each clip gets a new GUID name in the temp folder, so clip names do not
                    // clash between passes or calls. Path.GetExtension returns the extension with
                    // its dot, such as .mp4, so the clip uses the output's container. The other
                    // styles take the extension argument instead.
                    string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + Path.GetExtension(outputPath));

                    // SegmentFiles is only appended to, here and in the other clip branches. The
                    // join below takes every path it holds, in order, including any that were
                    // present before this call.
                    SegmentFiles.Add(clipFilepath);

                    // Closes the graph's quote. -map [BM] sends the graph's final label to the
                    // clip. -ss and -t sit before the file name, so they apply to that output:
                    // each clip starts at zero and is cut to duration.
                    argument = argument + '"' + " -map [BM] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                    // One command per group, so 7 pictures give three clip commands, followed by
                    // the join.
                    commands.Add(argument);
                }
            }
            else
            {
                // Style 2 renders the whole slideshow in a single command, with the pictures
                // joined inside one filter graph.
                if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 2)
                {
                    // Inputs loop 6 seconds longer than the trimmed length (trimText), so the trim never
                    // runs short of frames. With StayDuration 5: 14.00 s of input trimmed to 8.00
                    // s.
                    decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                    // decimal.ToString follows the current culture, so a comma-decimal locale
                    // prints "14,00". The encoder only accepts a dot, hence the Replace. With
                    // StayDuration 5 this gives loopText = "14.00" and trimText = "8.00"; with 2.5 it gives
                    // "11.50" and "5.50".
                    string loopText = loopLength.ToString("0.00").Replace(",", ".");
                    // This is each picture's share of the background: StayDuration plus 3 seconds.
                    // With 4 pictures and StayDuration 5, the joined background runs 4 x 8.00 = 32
                    // s before the output cut by duration.
                    decimal trimLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                    string trimText = trimLength.ToString("0.00").Replace(",", ".");
                    // Reset once; this branch builds just one command.
                    argument = "";
                    // Every picture becomes one input, numbered by its position in imageFiles, so
                    // input i is picture i. The -t placed before -i limits how long that looped
                    // input lasts.
                    for (int i = 0; i < imageFiles.Count; i++)
                    {
                        argument = argument + " -loop 1 -t " + loopText + " -i " + '"' + imageFiles[i] + '"' + " ";
                    }
                    // Opens the quoted graph; the quote closes right before -map.
                    argument = argument + " -filter_complex " + '"';
                    // Each input is cut to trimText, and setpts=PTS-STARTPTS moves its first frame
                    // to time zero. The concat below then places the pictures back to back instead
                    // of keeping their own timestamps.
                    for (int i = 0; i < imageFiles.Count; i++)
                    {
                        argument = argument + " [" + i.ToString() + ":v]trim=duration=" + trimText + ",setpts=PTS-STARTPTS[f" + i.ToString() + "]; ";
                    }

                    // Collects [f0][f1]...[fN-1], the concat inputs in picture order; with 3
                    // pictures it reads [f0][f1][f2].
                    string concatInputs = "";
                    for (int i = 0; i < imageFiles.Count; i++)
                    {
                        concatInputs = concatInputs + "[f" + i.ToString() + "]";
                    }

                    // The pictures are joined into one background stream [bg], and input 0 is laid
                    // on top, centred by (W-w)/2 and (H-h)/2. The stream is then retimed to 150
                    // fps, framestep=step=1 keeps every frame, and the timestamps are rebuilt from
                    // the frame counter N as N/150 seconds, in units of the time base TB.
                    argument = argument + concatInputs + "concat=n=" + imageFiles.Count.ToString() + "[bg];" + " [bg][0:v]overlay=((W-w)/2):((H-h)/2),settb=1/1500000,framerate=fps=150,framestep=step=1,setpts=N/150/TB[v]";
                    // Unlike the other styles, this writes straight into outputPath and cuts that
                    // output to duration. It registers nothing in SegmentFiles, so no join follows
                    // unless SegmentFiles held paths before the call.
                    argument = argument + '"' + " -map [v] -ss 00:00:00.000 -t " + duration + " " + '"' + outputPath + '"' + " ";
                    // With an empty imageFiles this still adds one command, with no inputs and
                    // concat=n=0.
                    commands.Add(argument);
                }
                else
                {
                    // Style 0 makes one zooming, fading clip per pair of neighbouring pictures.
                    if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 0)
                    {
                        // Styles 0, 3, 4, 7-14 and 21 render one clip per adjacent pair: pass i
                        // uses picture i-1 as input 0 and picture i as input 1. A last pass shows the
                        // last picture alone. With 4 pictures, i runs 1 to 4, giving four clips.
                        for (int i = 1; i <= imageFiles.Count; i++)
                        {
                            // Each pass starts a new command.
                            argument = "";

                            // Since i starts at 1, firstPicture is i-1 and secondPicture is i.
                            int firstPicture = (i == 0) ? 0 : i - 1;
                            // secondPicture equals i. It is a valid index only while i < Count; on
                            // the last pass it equals Count and is never read.
                            int secondPicture = firstPicture + 1;

                            decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                            string loopText = loopLength.ToString("0.00").Replace(",", ".");
                            // Both looped inputs of a pass last clipText, StayDuration plus 3 s.
                            // With StayDuration 5 the inputs run 8.00 s and the fade below starts
                            // at 5.00 s.
                            decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                            string clipText = clipLength.ToString("0.00").Replace(",", ".");
                            // stayText is the start time of the fade, not its length; no length is
                            // passed, so the fade uses the filter's default.
                            decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                            string stayText = stayLength.ToString("0.00").Replace(",", ".");

                            // Picture i-1 is input 0 of every pass. Every picture except the first
                            // therefore appears twice: as input 1 of one pass and as input 0 of
                            // the next.
                            argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                            // The second input is added while i is still an index in imageFiles.
                            // On the last pass the command has a single input and takes the
                            // single-picture filter below.
                            if (i <= (imageFiles.Count - 1))
                            {
                                argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                            }

                            //Read size info
                            Image image = Image.FromFile(imageFiles[0]);
                            // A missing or unreadable imageFiles[0] makes Image.FromFile throw on
                            // the first pass, before any command of this style is added.
                            int width = image.Width;
                            int height = image.Height;
                            image.Dispose();
                            // The same fixed 1280x960 canvas as style 1.
                            int canvasWidth = 1280;
                            int canvasHeight = 960;

                            // Opens the quoted graph for both branches below; it is closed before
                            // -map.
                            argument = argument + " -filter_complex " + '"';
                            if (i <= (imageFiles.Count - 1))
                            {
                                // The empty 1280x960 base lasts as long as the looped inputs (clipText),
                                // so the overlays have a canvas for the whole clip.
                                argument = argument + "nullsrc=size=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + ":d=" + clipText + "[base]; ";
                                // Input 0 starts fading out at stayText and is zoomed in by 0.001
                                // per frame. The x and y expressions keep the zoom window centred
                                // for a 1280x960 input: at zoom 1.25, x = 640 - 1280/1.25/2 = 128
                                // and y = 480 - 384 = 96. That is a 1024x768 window in the middle,
                                // scaled back to 1280x960 by s=.
                                argument = argument + "[0]fade=t=out:st=" + stayText + ",zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + "[0z]; ";
                                // Input 1 gets the same centred zoom, with d=1 giving one output
                                // frame per input frame, and no fade.
                                argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + "[1z]; ";
                                // The layers go in this order: empty base, then 0z, then 1z on
                                // top, both at 0,0. Both branches end in BM0, so -map reads the
                                // same name whichever branch ran.
                                argument = argument + "[base][0z]overlay=x=0:y=0[BM]; [BM][1z]overlay=x=0:y=0[BM0]";
                            }
                            else
                            {
                                // Last pass: the same base and the same fading, zooming first
                                // input, with nothing laid over it.
                                argument = argument + "nullsrc=size=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + ":d=" + clipText + "[base]; ";
                                argument = argument + "[0]fade=t=out:st=" + stayText + ",zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':s=" + canvasWidth.ToString() + "x" + canvasHeight.ToString() + "[0z]; ";
                                argument = argument + "[base][0z]overlay=x=0:y=0[BM0]";
                            }

                            // extension is appended as given, so it must carry its leading dot:
                            // .mp4 gives a name ending in .mp4, while mp4 would run straight into
                            // the GUID.
                            string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                            // Registered in pass order, which is also the order the join plays the
                            // clips.
                            SegmentFiles.Add(clipFilepath);
                            // duration cuts the clip. A duration of 4 with stayText 5.00 ends the
                            // clip before the fade starts.
                            argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                            // With N pictures this style adds N clip commands, the last holding a
                            // single picture.
                            commands.Add(argument);
                        }
                    }
                    else
                    {
                        // Style 7 centres picture i-1 on the canvas and lays over it a strip made
                        // of picture i stacked on its own vertical mirror.
                        if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 7)
                        {
                            for (int i = 1; i <= imageFiles.Count; i++)
                            {
                                argument = "";

                                int firstPicture = (i == 0) ? 0 : i - 1;
                                int secondPicture = firstPicture + 1;

                                decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                // Input 0 has no -t, so it loops without end; the clip's length
                                // comes only from the -t duration set on the output.
                                argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                if (i <= (imageFiles.Count - 1))
                                {
                                    // Input 1, picture i, is limited to clipText seconds.
                                    argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                }

                                //Read size info
                                Image image = Image.FromFile(imageFiles[0]);
                                int width = image.Width;
                                int height = image.Height;
                                image.Dispose();
                                int canvasWidth = 1280;
                                int canvasHeight = 960;

                                // The quote opened here is closed before -map. On the last pass
                                // the whole argument is replaced, quote included.
                                argument = argument + " -filter_complex " + '"';
                                // Pair pass. The overlay places the strip over the centred
                                // picture. Its x expression gives 0 when mod(t,2) equals 0 and
                                // W/2, which is 640 on this canvas, otherwise. The trailing pad
                                // keeps the output at 1280x960 under the name BM0 that -map reads.
                                if (i <= (imageFiles.Count - 1))
                                {
                                    // Input 1 is zoomed to 1280x960 and stacked over its vertical
                                    // mirror by vstack, giving a 1280x1920 strip, BM0. Input 0 is
                                    // only shrunk, never enlarged: min(iw,1280) and min(ih,960)
                                    // with force_original_aspect_ratio=decrease keep its shape, so
                                    // 4000x3000 becomes 1280x960 and 1024x768 stays as it is. pad
                                    // centres it on 1280x960: for 1024x768 the offsets are 127 and
                                    // 95, and for a full-size picture they are -1, which pad
                                    // treats as a request to centre. The result is BM.
                                    argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                          " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                          "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                          "[BM][BM0]overlay=x='if(eq(mod(t,2),0),0,W/2)':W/2, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                }
                                else
                                {
                                    // On the last pass there is no second picture and the command is
                                    // rebuilt from scratch by assignment: only picture i-1, the last
                                    // picture, remains, limited to StayDuration seconds and laid on the
                                    // canvas as the first picture of a pair is.
                                    argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                }

                                string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                SegmentFiles.Add(clipFilepath);
                                argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                commands.Add(argument);
                            }
                        }
                        else
                        {
                            // Style 8 uses the same graph as style 7 with the two x positions
                            // swapped: W/2 (640) when mod(t,2) equals 0, and 0 otherwise.
                            if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 8)
                            {
                                for (int i = 1; i <= imageFiles.Count; i++)
                                {
                                    argument = "";

                                    int firstPicture = (i == 0) ? 0 : i - 1;
                                    int secondPicture = firstPicture + 1;

                                    decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                    string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                    decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                    string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                    decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                    string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                    // As in style 7, input 0 loops without -t and input 1 stops at
                                    // clipText.
                                    argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                    if (i <= (imageFiles.Count - 1))
                                    {
                                        argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                    }

                                    //Read size info
                                    Image image = Image.FromFile(imageFiles[0]);
                                    int width = image.Width;
                                    int height = image.Height;
                                    image.Dispose();
                                    int canvasWidth = 1280;
                                    int canvasHeight = 960;

                                    argument = argument + " -filter_complex " + '"';
                                    if (i <= (imageFiles.Count - 1))
                                    {
                                        // Only the overlay's x expression differs from style 7;
                                        // the zoom, the stacked and mirrored strip, the fitting of
                                        // picture i-1 and both pads are the same.
                                        argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                              " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                              "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                              "[BM][BM0]overlay=x='if(eq(mod(t,2),0),W/2,0)':W/2, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                    }
                                    else
                                    {
                                        // Last pass: argument is reassigned, which drops the input
                                        // added above. Picture i-1 alone is limited to stayText,
                                        // that is StayDuration without the extra 3 seconds.
                                        argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                    }

                                    // A new temp clip per pass, named with the extension argument.
                                    string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                    SegmentFiles.Add(clipFilepath);
                                    argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                    commands.Add(argument);
                                }
                            }
                            else
                            {
                                // Style 9 moves both x and y of the strip between 0 and 2*H; on
                                // the 960-high canvas 2*H is 1920.
                                if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 9)
                                {
                                    for (int i = 1; i <= imageFiles.Count; i++)
                                    {
                                        argument = "";

                                        int firstPicture = (i == 0) ? 0 : i - 1;
                                        int secondPicture = firstPicture + 1;

                                        decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                        string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                        decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                        string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                        decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                        string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                        // Input 0 is picture i-1 and loops until the output -t
                                        // stops it.
                                        argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                        if (i <= (imageFiles.Count - 1))
                                        {
                                            argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                        }

                                        //Read size info
                                        Image image = Image.FromFile(imageFiles[0]);
                                        int width = image.Width;
                                        int height = image.Height;
                                        image.Dispose();
                                        int canvasWidth = 1280;
                                        int canvasHeight = 960;

                                        argument = argument + " -filter_complex " + '"';
                                        if (i <= (imageFiles.Count - 1))
                                        {
                                            // Same chain as style 7. In the overlay, x and y are
                                            // both 0 when mod(t,2) equals 0, and both 2*H (1920)
                                            // otherwise.
                                            argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                  " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                  "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                  "[BM][BM0]overlay=x='if(eq(mod(t,2),0),0,2*H)':y='if(eq(mod(t,2),0),0,2*H)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                        }
                                        else
                                        {
                                            // The last pass keeps only the fitted, centred
                                            // picture, named BM0 like the pair graph so the shared
                                            // -map still matches.
                                            argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                        }

                                        string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                        SegmentFiles.Add(clipFilepath);
                                        argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                        commands.Add(argument);
                                    }
                                }
                                else
                                {
                                    // Style 10 is style 9 with the two cases swapped: x and y are
                                    // 2*H (1920) when mod(t,2) equals 0, and 0 otherwise.
                                    if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 10)
                                    {
                                        for (int i = 1; i <= imageFiles.Count; i++)
                                        {
                                            argument = "";

                                            int firstPicture = (i == 0) ? 0 : i - 1;
                                            int secondPicture = firstPicture + 1;

                                            decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                            string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                            decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                            string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                            decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                            string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                            argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                            if (i <= (imageFiles.Count - 1))
                                            {
                                                argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                            }

                                            //Read size info
                                            Image image = Image.FromFile(imageFiles[0]);
                                            int width = image.Width;
                                            int height = image.Height;
                                            image.Dispose();
                                            int canvasWidth = 1280;
                                            int canvasHeight = 960;

                                            argument = argument + " -filter_complex " + '"';
                                            if (i <= (imageFiles.Count - 1))
                                            {
                                                // Same zoom, mirror, fit and pad steps as style 7;
                                                // only the overlay's x and y expressions are style
                                                // 10's.
                                                argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),2*H,0)':y='if(eq(mod(t,2),0),2*H,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                            }
                                            else
                                            {
                                                // Last pass: a single input limited to stayText and
                                                // the single-picture graph ending in BM0.
                                                argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                            }

                                            string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                            SegmentFiles.Add(clipFilepath);
                                            argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                            commands.Add(argument);
                                        }
                                    }
                                    else
                                    {
                                        // Style 11 swaps x and y between W/2 (640) and H/3 (320):
                                        // x = 640 and y = 320 when mod(t,2) equals 0, and x = 320
                                        // and y = 640 otherwise.
                                        if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 11)
                                        {
                                            for (int i = 1; i <= imageFiles.Count; i++)
                                            {
                                                argument = "";

                                                int firstPicture = (i == 0) ? 0 : i - 1;
                                                int secondPicture = firstPicture + 1;

                                                decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                if (i <= (imageFiles.Count - 1))
                                                {
                                                    argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                }

                                                //Read size info
                                                Image image = Image.FromFile(imageFiles[0]);
                                                int width = image.Width;
                                                int height = image.Height;
                                                image.Dispose();
                                                int canvasWidth = 1280;
                                                int canvasHeight = 960;

                                                argument = argument + " -filter_complex " + '"';
                                                if (i <= (imageFiles.Count - 1))
                                                {
                                                    // The shared strip and fitted picture of style 7,
                                                    // combined with style 11's overlay position.
                                                    argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                          " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                          "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                          "[BM][BM0]overlay=x='if(eq(mod(t,2),0),W/2,H/3)':y='if(eq(mod(t,2),0),H/3,W/2)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                }
                                                else
                                                {
                                                    // On the last pass picture i-1 is shown alone for
                                                    // stayText seconds, with no strip over it.
                                                    argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                }

                                                string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                SegmentFiles.Add(clipFilepath);
                                                argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                commands.Add(argument);
                                            }
                                        }
                                        else
                                        {
                                            // Style 12 mirrors style 11: x = 320 and y = 640 when
                                            // mod(t,2) equals 0, and x = 640 and y = 320
                                            // otherwise.
                                            if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 12)
                                            {
                                                for (int i = 1; i <= imageFiles.Count; i++)
                                                {
                                                    argument = "";

                                                    int firstPicture = (i == 0) ? 0 : i - 1;
                                                    int secondPicture = firstPicture + 1;

                                                    decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                    string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                    decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                    string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                    decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                    string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                    argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                    if (i <= (imageFiles.Count - 1))
                                                    {
                                                        argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                    }

                                                    //Read size info
                                                    Image image = Image.FromFile(imageFiles[0]);
                                                    int width = image.Width;
                                                    int height = image.Height;
                                                    image.Dispose();
                                                    int canvasWidth = 1280;
                                                    int canvasHeight = 960;

                                                    argument = argument + " -filter_complex " + '"';
                                                    if (i <= (imageFiles.Count - 1))
                                                    {
                                                        // Only the overlay expressions differ from style 11;
                                                        // they are the two cases of style 11 in reverse
                                                        // order.
                                                        argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                              " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                              "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                              "[BM][BM0]overlay=x='if(eq(mod(t,2),0),H/3,W/2)':y='if(eq(mod(t,2),0),W/2,H/3)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                    }
                                                    else
                                                    {
                                                        // Last pass, with the same single-picture graph as
                                                        // styles 7 to 11.
                                                        argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                    }

                                                    string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                    SegmentFiles.Add(clipFilepath);
                                                    argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                    commands.Add(argument);
                                                }
                                            }
                                            else
                                            {
                                                // Style 13: both branches of each if give the same
                                                // value, so the strip sits at x = 2*H, which is
                                                // 1920, and y = 0 throughout the clip.
                                                if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 13)
                                                {
                                                    for (int i = 1; i <= imageFiles.Count; i++)
                                                    {
                                                        argument = "";

                                                        int firstPicture = (i == 0) ? 0 : i - 1;
                                                        int secondPicture = firstPicture + 1;

                                                        decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                        string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                        decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                        string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                        decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                        string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                        argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                        if (i <= (imageFiles.Count - 1))
                                                        {
                                                            argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                        }

                                                        //Read size info
                                                        Image image = Image.FromFile(imageFiles[0]);
                                                        int width = image.Width;
                                                        int height = image.Height;
                                                        image.Dispose();
                                                        int canvasWidth = 1280;
                                                        int canvasHeight = 960;

                                                        argument = argument + " -filter_complex " + '"';
                                                        if (i <= (imageFiles.Count - 1))
                                                        {
                                                            // Same graph as style 7 apart from the overlay,
                                                            // whose x is 2*H and y is 0 in both cases.
                                                            argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                                  " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                                  "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                                  "[BM][BM0]overlay=x='if(eq(mod(t,2),0),2*H,2*H)':y='if(eq(mod(t,2),0),0,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                        }
                                                        else
                                                        {
                                                            argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                        }

                                                        string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                        SegmentFiles.Add(clipFilepath);
                                                        argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                        commands.Add(argument);
                                                    }
                                                }
                                                else
                                                {
                                                    // Style 14 is like style 13 but with x = -2*H, which
                                                    // is -1920, and y = 0 in both branches.
                                                    if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 14)
                                                    {
                                                        for (int i = 1; i <= imageFiles.Count; i++)
                                                        {
                                                            argument = "";

                                                            int firstPicture = (i == 0) ? 0 : i - 1;
                                                            int secondPicture = firstPicture + 1;

                                                            decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                            string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                            decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                            string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                            decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                            string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                            argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                            if (i <= (imageFiles.Count - 1))
                                                            {
                                                                argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                            }

                                                            //Read size info
                                                            Image image = Image.FromFile(imageFiles[0]);
                                                            int width = image.Width;
                                                            int height = image.Height;
                                                            image.Dispose();
                                                            int canvasWidth = 1280;
                                                            int canvasHeight = 960;

                                                            argument = argument + " -filter_complex " + '"';
                                                            if (i <= (imageFiles.Count - 1))
                                                            {
                                                                // Same chain as style 13 with the sign of x
                                                                // reversed.
                                                                argument = argument + "[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),-2*H,-2*H)':y='if(eq(mod(t,2),0),0,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                            }
                                                            else
                                                            {
                                                                // The last pass replaces argument entirely, with one
                                                                // input limited to stayText.
                                                                argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                            }

                                                            string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                            SegmentFiles.Add(clipFilepath);
                                                            argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                            commands.Add(argument);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Style 3 picks, for each pair, one of the eight
                                                        // overlay layouts of styles 7 to 14 at random.
                                                        if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 3)
                                                        {
                                                            // The eight entries are, in order, the pair graphs
                                                            // of styles 7, 8, 9, 10, 11, 12, 13 and 14. Index 0
                                                            // gives style 7's layout and index 7 gives style
                                                            // 14's.
                                                            List<string> filters = new List<string>();
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),0,W/2)':W/2, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),W/2,0)':W/2, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),0,2*H)':y='if(eq(mod(t,2),0),0,2*H)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),2*H,0)':y='if(eq(mod(t,2),0),2*H,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),W/2,H/3)':y='if(eq(mod(t,2),0),H/3,W/2)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),H/3,W/2)':y='if(eq(mod(t,2),0),W/2,H/3)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),2*H,2*H)':y='if(eq(mod(t,2),0),0,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            filters.Add("[1]zoompan=z='zoom+0.001' :x='1280/2-(1280/zoom/2)':y='960/2-(960/zoom/2)':d=1:s=1280x960[1z]; " +
                                                                      " [1z]split=2[1t][1b]; [1b]vflip[1bb]; [1t][1bb]vstack[BM0]; " +
                                                                      "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]; " +
                                                                      "[BM][BM0]overlay=x='if(eq(mod(t,2),0),-2*H,-2*H)':y='if(eq(mod(t,2),0),0,0)', pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]");
                                                            // No seed is given, so the sequence of layouts is
                                                            // not reproducible from one run to the next.
                                                            Random layoutRandom = new Random();
                                                            for (int i = 1; i <= imageFiles.Count; i++)
                                                            {
                                                                // Reset per pass. The chosen filter string is
                                                                // appended whole, and every entry ends in [BM0], the
                                                                // label mapped below.
                                                                argument = "";

                                                                int firstPicture = (i == 0) ? 0 : i - 1;
                                                                int secondPicture = firstPicture + 1;

                                                                decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                                string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                                decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                                string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                                decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                                string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                                // Input 0 is picture i-1 without -t, as in styles 7
                                                                // to 14.
                                                                argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                                if (i <= (imageFiles.Count - 1))
                                                                {
                                                                    argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                                }

                                                                //Read size info
                                                                Image image = Image.FromFile(imageFiles[0]);
                                                                int width = image.Width;
                                                                int height = image.Height;
                                                                image.Dispose();
                                                                int canvasWidth = 1280;
                                                                int canvasHeight = 960;

                                                                argument = argument + " -filter_complex " + '"';
                                                                // Every pass draws from the one generator made before
                                                                // the loop: generators made within one clock tick would
                                                                // share their seed and so their layout.
                                                                Random random = layoutRandom;
                                                                // Only the pair pass draws a layout; the last pass
                                                                // takes no random number.
                                                                if (i <= (imageFiles.Count - 1))
                                                                {
                                                                    // Random.Next excludes its upper bound, so the index
                                                                    // is always 0 to filters.Count-1 (0 to 7 here).
                                                                    argument = argument + filters[random.Next(0, filters.Count)];
                                                                }
                                                                else
                                                                {
                                                                    // Last pass: a single input limited to stayText,
                                                                    // fitted and centred, with no random layout.
                                                                    argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + "[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM0]";
                                                                }

                                                                string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                                SegmentFiles.Add(clipFilepath);
                                                                argument = argument + '"' + " -map [BM0] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                                commands.Add(argument);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Style 4 is a plain cut between pictures: each clip
                                                            // shows picture i-1 fitted and centred, with no zoom
                                                            // or overlay.
                                                            if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 4)
                                                            {
                                                                List<string> filters = new List<string>();
                                                                // Style 4 has one filter: picture i-1, shrunk to fit
                                                                // when larger, centred on the 1280x960 canvas, labelled
                                                                // [BM].
                                                                filters.Add("[0]scale='min(iw,1280)':'min(ih,960)':force_original_aspect_ratio=decrease,setsar=1, pad=1280:960:(ow-iw)/2-1:(oh-ih)/2-1[BM]");
                                                                // Same pair loop as the other styles: i runs from 1
                                                                // to Count, with picture i-1 as input 0.
                                                                for (int i = 1; i <= imageFiles.Count; i++)
                                                                {
                                                                    argument = "";

                                                                    int firstPicture = (i == 0) ? 0 : i - 1;
                                                                    int secondPicture = firstPicture + 1;

                                                                    decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                                    string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                                    decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                                    string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                                    decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                                    string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                                    argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                                    if (i <= (imageFiles.Count - 1))
                                                                    {
                                                                        argument = argument + " -loop 1 -t " + clipText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                                    }

                                                                    //Read size info
                                                                    Image image = Image.FromFile(imageFiles[0]);
                                                                    int width = image.Width;
                                                                    int height = image.Height;
                                                                    image.Dispose();
                                                                    int canvasWidth = 1280;
                                                                    int canvasHeight = 960;

                                                                    argument = argument + " -filter_complex " + '"';
                                                                    if (i <= (imageFiles.Count - 1))
                                                                    {
                                                                        // Only input 0 appears in the graph, so the pair
                                                                        // pass also shows picture i-1 alone.
                                                                        argument = argument + filters[0];
                                                                    }
                                                                    else
                                                                    {
                                                                        // Last pass: reassigned to a single input limited to
                                                                        // stayText, with the same filter.
                                                                        argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " -filter_complex " + '"' + filters[0];
                                                                    }

                                                                    string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                                    SegmentFiles.Add(clipFilepath);
                                                                    // This style maps [BM], the label its one filter
                                                                    // writes, where the others map [BM0].
                                                                    argument = argument + '"' + " -map [BM] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";

                                                                    commands.Add(argument);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Style 21 slides the second picture in from the
                                                                // left over the first and crops the result to a
                                                                // 1280x960 canvas.
                                                                if (ConvertImagesToVideo4dots.Properties.Settings.Default.ImageTransition == 21)
                                                                {
                                                                    // Each pass makes its own slide-in clip for pictures
                                                                    // i-1 and i.
                                                                    for (int i = 1; i <= imageFiles.Count; i++)
                                                                    {
                                                                        argument = "";

                                                                        int firstPicture = (i == 0) ? 0 : i - 1;
                                                                        int secondPicture = firstPicture + 1;

                                                                        decimal loopLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3 + 6;
                                                                        string loopText = loopLength.ToString("0.00").Replace(",", ".");
                                                                        decimal clipLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration + 3;
                                                                        string clipText = clipLength.ToString("0.00").Replace(",", ".");
                                                                        decimal stayLength = ConvertImagesToVideo4dots.Properties.Settings.Default.StayDuration;
                                                                        string stayText = stayLength.ToString("0.00").Replace(",", ".");

                                                                        // Input 0 is picture i-1, looped without a time
                                                                        // limit.
                                                                        argument = argument + " -loop 1 -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                                        // The clip path is made before the branch, so the
                                                                        // pair branch and the last-pass branch each register
                                                                        // and write it.
                                                                        string clipFilepath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() + extension);
                                                                        if (i <= (imageFiles.Count - 1))
                                                                        {
                                                                            // Inputs 1, 2 and 3 are picture i looped, then
                                                                            // pictures i-1 and i again, each limited to
                                                                            // stayText. The graph below reads inputs 0 and 1.
                                                                            argument = argument + " -loop 1 -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                                            argument = argument + " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                                            argument = argument + " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[secondPicture] + '"' + " ";
                                                                            // For a pair the graph's quote is opened here; the
                                                                            // last-pass graph opens its own quote inside its
                                                                            // string.
                                                                            argument = argument + " -filter_complex " + '"';
                                                                        }
                                                                        else
                                                                        {
                                                                            // Last pass: reassigned, which drops input 0 from
                                                                            // above, to picture i-1 limited to stayText seconds.
                                                                            argument = " -loop 1 -t " + stayText + " -i " + '"' + imageFiles[firstPicture] + '"' + " ";
                                                                        }

                                                                        //Read size info
                                                                        Image image = Image.FromFile(imageFiles[0]);
                                                                        // Here the size of imageFiles[0] is used: both
                                                                        // pictures of each pair, and the last picture, are
                                                                        // scaled to exactly that size, whatever their own
                                                                        // shape.
                                                                        int width = image.Width;
                                                                        int height = image.Height;
                                                                        image.Dispose();
                                                                        int canvasWidth = 1280;
                                                                        int canvasHeight = 960;

                                                                        Random random = new Random();
                                                                        // pad adds ceil(iw/2)*2 to the width and
                                                                        // ceil(ih/2)*2 to the height and centres the frame;
                                                                        // crop then takes the middle 1280x960. For a
                                                                        // 1600-wide frame, ow is 2880, the frame starts at
                                                                        // 640 and the crop at 800, so the middle 1280
                                                                        // columns remain. An 800-wide frame ends up centred
                                                                        // at 240 on black.
                                                                        if (i <= (imageFiles.Count - 1))
                                                                        {
                                                                            // Both pictures become yuv420p at the first
                                                                            // picture's size. 1z is laid over 0z at x =
                                                                            // -W/2-1+t*W, which moves W pixels per second. For W
                                                                            // = 1600, x is -801 at t = 0 and 799 at t = 1. The y
                                                                            // expression H/2-H/2 is always 0.
                                                                            argument = argument + "[1:v]format=yuv420p,scale=" + width.ToString() + "x" + height.ToString() + "[1z]; " +
                                                                                                  "[0]format=yuv420p,scale=" + width.ToString() + "x" + height.ToString() + "[0z]; " +
                                                                                                  "[0z][1z]overlay=-W/2-1+t*W:H/2-H/2[BM0]; " +
                                                                                                  "[BM0] pad=1280+ceil(iw/2)*2:960+ceil(ih/2)*2:floor((ow-iw)/2):floor((oh-ih)/2), crop=w=1280:h=960[BM]";
                                                                            // Registered once the graph is complete; the order
                                                                            // still follows i.
                                                                            SegmentFiles.Add(clipFilepath);
                                                                            // -map [BM] takes the cropped result, and duration
                                                                            // cuts the slide.
                                                                            argument = argument + '"' + " -map [BM] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";
                                                                        }
                                                                        else
                                                                        {
                                                                            // The last picture alone, laid out as the pair's pictures are.
                                                                            argument = argument + " -filter_complex " + '"' + "[0]format=yuv420p,scale=" + width.ToString() + "x" + height.ToString() + ", pad=1280+ceil(iw/2)*2:960+ceil(ih/2)*2:floor((ow-iw)/2):floor((oh-ih)/2), crop=w=1280:h=960[BM]";
                                                                            // Registered in this branch as well, so the last
                                                                            // picture still gets its clip in the join.
                                                                            SegmentFiles.Add(clipFilepath);
                                                                            argument = argument + '"' + " -map [BM] -ss 00:00:00.000 -t " + duration + " " + '"' + clipFilepath + '"' + " ";
                                                                        }

                                                                        // One command per pass: N pictures give N clip
                                                                        // commands.
                                                                        commands.Add(argument);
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

            // The join command is built only when at least one clip path is registered. Style 2
            // renders straight into outputPath and adds nothing to SegmentFiles.
            if (SegmentFiles.Count > 0)
            {
                // The join reuses the buffer, starting empty.
                argument = "";
                // Paths are quoted like the pictures, so a temp folder whose path holds spaces is
                // kept whole.
                for (int i = 0; i < SegmentFiles.Count; i++)
                {
                    // SegmentFiles order is both the input order and the playback order, so input i of
                    // the join is the i-th clip rendered.
                    argument = argument + " -i " + '"' + SegmentFiles[i] + '"' + " ";
                }

                // Opens the quoted join graph; the quote closes before -map.
                argument = argument + " -filter_complex " + '"';
                // Lists [0:v][1:v]... in input order, which is the order concat plays them.
                for (int i = 0; i < SegmentFiles.Count; i++)
                {
                    argument = argument + "[" + i.ToString() + ":v]";
                }

                // Video only (v=1, a=0); no audio stream is joined. The concat filter expects
                // matching frame sizes and square pixels, which the 1280x960 filters above provide.
                argument = argument + " concat=n=" + SegmentFiles.Count.ToString() + ":v=1:a=0[outv]";
                // The joined result is not cut: it runs as long as all the clips together.
                argument = argument + '"' + " -map [outv] -ss 00:00:00.000 " + '"' + outputPath + '"' + " ";
                // Appended after every clip command, so the join is the last entry.
                commands.Add(argument);
            }
            // For an empty imageFiles every style except 2 adds no clip command, so the list is
            // then empty unless SegmentFiles held paths from before the call.
            return commands;
        }
    }
}
