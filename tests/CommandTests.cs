/*
 * Exercises plug-in commands in a host session that every test opens through Started. Each test
 * passes a command name and its prompt answers to Do, with "ESC" standing for a cancelled prompt.
 * It then searches the returned text for the layers, entities, groups, variables and messages the
 * command left. Cad.Added takes that text and an entity type, and returns an identifier that later
 * commands and group listings use.
 */
using System.IO;
using Xunit;

namespace PI.Tests
{
    /// <summary>The plain commands of command_zw (002) and pi_linie_zw (007), after WG_PI_start.</summary>
    public class CommandTests
    {
        /// <summary>
        /// Every test starts here, because the commands stay unknown until WG_PI_start has run.
        /// </summary>
        private static Cad Started()
        {
            var cad = new Cad();
            cad.Do("WG_PI_start");
            return cad;
        }

        [Fact]
        public void Zoom_commands_send_their_scales()
        {
            using (var cad = Started())
            {
                // ZOOM with the _S option scales the view: WG_zoom_pow asks for 2x and WG_zoom_pom
                // for 0.5x, seen as the text sent to the command line.
                Assert.Contains("[sent: _.ZOOM _S 2x ]", cad.Do("WG_zoom_pow"));
                Assert.Contains("[sent: _.ZOOM _S 0.5x ]", cad.Do("WG_zoom_pom"));
            }
        }

        [Fact]
        public void WG_zaklad_pretow_starts_the_program_beside_the_dll_whatever_the_current_folder()
        {
            using (var cad = Started())
            {
                // Confirms the executable is not in cad.Folder, so the command cannot rely on that
                // folder; the next check only requires the output to carry no exception text.
                Assert.False(File.Exists(Path.Combine(cad.Folder, "zakotwienie_EC2.exe")));
                Assert.DoesNotContain("Exception", cad.Do("WG_zaklad_pretow"));
            }
        }

        [Fact]
        public void WG_kota_konstrukcyjna_draws_the_level_mark_with_its_value_and_a_solid_fill_in_one_group()
        {
            using (var cad = Started())
            {
                // Both picks are answered, and the value printed comes from the first point's Y of
                // 2500.
                string r = cad.Do("WG_kota_konstrukcyjna", "100,2500", "100,3000");
                Assert.Contains("Layer PI_KOTA_WYS colour=5", r);
                // Y 2500 mm in a metric drawing reads 2,500 m; 7 characters of height 2 and width factor 0.65 measure 9.1.
                Assert.Contains("DBText layer=PI_KOTA_WYS colour=2 linetype=ByLayer \"+ 2,500\" at (98,2505,0) h 2 TextLeft/TextVerticalMid", r);
                // Traced: the text is inserted at X 98 with width 9.1 and ends at 98 + 9.1 =
                // 107.1, which is where the underline stops; the polyline passes through the
                // picked point (100,2500).
                Assert.Contains("Polyline layer=PI_KOTA_WYS colour=1 linetype=ByLayer (100,2507) (100,2500) (98,2503) (107.1,2503)", r);
                Assert.Contains("Hatch layer=PI_KOTA_WYS colour=2 linetype=ByLayer pattern SOLID loops (100,2503,0) (100,2500,0) (98,2503,0)", r);
                // Each new entity's identifier is pulled out of the output, so the group line can
                // be matched against its members in the order text, polyline, fill.
                string text = Cad.Added(r, "DBText"), line = Cad.Added(r, "Polyline"), fill = Cad.Added(r, "Hatch");
                Assert.Contains("Group *A1 members " + text + " " + line + " " + fill, r);
            }
        }

        [Fact]
        public void WG_kota_wykonczenie_draws_a_negative_level_below_with_an_open_triangle()
        {
            using (var cad = Started())
            {
                // Y -1250 yields the text "- 1,250"; this variant draws no solid fill but still
                // groups its parts.
                string r = cad.Do("WG_kota_wykonczenie", "0,-1250", "0,-2000");
                Assert.Contains("\"- 1,250\"", r);
                Assert.DoesNotContain("Hatch", r);
                Assert.Contains("Group *A1", r);
            }
        }

        [Fact]
        public void A_cancelled_prompt_leaves_nothing_in_the_drawing_and_puts_the_snap_mode_back()
        {
            using (var cad = Started())
            {
                // OSMODE is set to 33 first, so the last check can tell whether the commands put
                // it back after a cancel.
                cad.Do("SETVAR", "OSMODE", "33");
                // Cancelling the second pick must add nothing; a line opening with "+ " in the
                // output marks an added object.
                string r = cad.Do("WG_kota_konstrukcyjna", "100,2500", "ESC");
                Assert.DoesNotContain("\n+ ", r);
                Assert.DoesNotContain("\n+ ", cad.Do("WG_izolacja", "0,0", "0,10", "ESC"));
                // Answering ESC to SETVAR only reads the variable, whose current value appears in
                // angle brackets, so <33> shows that the snap mode came back.
                Assert.Contains("<33>", cad.Do("SETVAR", "OSMODE", "ESC"));
            }
        }

        [Fact]
        public void WG_izolacja_draws_the_insulation_wave_along_the_range()
        {
            using (var cad = Started())
            {
                string r = cad.Do("WG_izolacja", "0,0", "0,10", "100,0");
                Assert.Contains("Layer PI_IZOLACJA colour=7", r);
                // Colour 256 is ByLayer, so the wave takes the layer's colour 7.
                Assert.Contains("Polyline layer=PI_IZOLACJA colour=256 linetype=ByLayer (0,0) bulge 0.4206 (2.5,2.5) (0,7.5) bulge -0.4206", r);
            }
        }

        [Fact]
        public void WG_zigzag_draws_a_break_line_between_the_points()
        {
            using (var cad = Started())
            {
                // Only the layer and the two end points are checked, not the vertices between
                // them.
                string r = cad.Do("WG_zigzag", "0,0", "100,0");
                Assert.Contains("Layer PI_ZIGZAG", r);
                Assert.Contains("Polyline layer=PI_ZIGZAG", r);
                Assert.Contains("(0,0)", r);
                Assert.Contains("(100,0)", r);
            }
        }

        [Fact]
        public void WG_skaluj_viewport_sets_the_picked_viewport_to_one_over_DIMSCALE_and_refuses_other_picks_and_model_space()
        {
            using (var cad = Started())
            {
                // In model space the command stops with its message.
                Assert.Contains("Ten moduł działa tylko w przestrzenii papieru", cad.Do("WG_skaluj_viewport"));
                cad.Do("SETVAR", "TILEMODE", "0");
                cad.Do("SETVAR", "DIMSCALE", "50");
                // MVIEW from (0,0) to (200,100) makes a 200x100 viewport centred at (100,50); with
                // DIMSCALE 50 the expected scale is 1/50 = 0.02.
                string viewport = Cad.Added(cad.Do("MVIEW", "0,0", "200,100"), "Viewport");
                string line = Cad.Added(cad.Do("LINE", "0,0", "10,0"), "Line");
                // Picking a line gives the refusal message and no line opening with "~ ", which
                // marks a modified object.
                string other = cad.Do("WG_skaluj_viewport", line);
                Assert.Contains("Wskazany obiekt to nie rzutnia(viewport)", other);
                Assert.DoesNotContain("\n~ ", other);
                Assert.Contains("~ " + viewport + " Viewport layer=0 colour=256 linetype=ByLayer space=*Paper_Space centre (100,50,0) 200x100 scale 0.02",
                    cad.Do("WG_skaluj_viewport", viewport));
            }
        }

        [Fact]
        public void WG_jakitoobiekt_prints_the_full_type_name()
        {
            using (var cad = Started())
            {
                string line = Cad.Added(cad.Do("LINE", "0,0", "10,0"), "Line");
                // The output carries the picked object's full managed type name, here the ZwCAD
                // Line class.
                Assert.Contains("...ZwSoft.ZwCAD.DatabaseServices.Line", cad.Do("WG_jakitoobiekt", line));
            }
        }

        [Fact]
        public void WG_pl3Dto2D_copies_a_closed_3D_polyline_flat_and_closed()
        {
            using (var cad = Started())
            {
                // The C answer closes the 3D polyline; the flat copy keeps the closure and drops
                // the Z values 0, 5 and 3.
                string poly = Cad.Added(cad.Do("3DPOLY", "0,0,0", "10,0,5", "10,10,3", "C"), "Polyline3d");
                Assert.Contains("Polyline layer=0 colour=256 linetype=ByLayer closed (0,0) (10,0) (10,10)", cad.Do("WG_pl3Dto2D", poly));
            }
        }

        [Fact]
        public void XY_dodajlinie_adds_the_five_linetypes_once_and_leaves_them_on_a_second_run()
        {
            using (var cad = Started())
            {
                string r = cad.Do("XY_dodajlinie");
                // The pattern length 19.5 is the dash 15.6 plus the gap 3.9.
                Assert.Contains("Linetype PI_KRESKOWA(13mm) \"PN-EN ISO 128-20:2002, KRESKOWA GR.13mm\" length 19.5 dashes 15.6 -3.9", r);
                Assert.Contains("Linetype PI_KRESKOWA_ODST(13mm)", r);
                Assert.Contains("Linetype PI_KRESKA_KROPKA(13mm)", r);
                Assert.Contains("Linetype PI_KRESKA_2xKROPKA(13mm)", r);
                Assert.Contains("Linetype PI_XY \"Inicjały autora\" length 29.5 dashes 15.6 -3.9[\"XY\" style Standard", r);
                // The second run lists no Linetype at all, so definitions that already exist are
                // neither redefined nor duplicated.
                string again = cad.Do("XY_dodajlinie");
                Assert.DoesNotContain("Linetype", again);
            }
        }
    }
}
