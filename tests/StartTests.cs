/*
 * Checks that WG_PI_start loads the plug-in modules and registers their commands. It does so once
 * from the default setup and once from a copy of the build output placed in a temporary folder
 * whose name contains spaces.
 */
using System;
using System.IO;
using Xunit;

namespace PI.Tests
{
    public class StartTests
    {
        [Fact]
        public void WG_PI_start_loads_the_modules_and_their_commands_become_known()
        {
            using (var cad = new Cad())
            {
                // Before the start call the host does not know the command, which proves that
                // registration comes from WG_PI_start.
                Assert.Contains("Unknown command \"XY_DODAJLINIE\"", cad.Do("XY_dodajlinie"));
                // Fourteen modules of the list are not in this repository, so the start reports errors.
                Assert.Contains("PI 2019 załadowano z błędami", cad.Do("WG_PI_start"));
                // Each command runs with no prompt answers, so only its registration is tested,
                // not its result.
                foreach (string command in new[] { "XY_dodajlinie", "WG_zoom_pom", "WG_kolko_detal", "WG_opisz_osie", "WG_pret_kod_00", "WG_strzemie",
                    "WG_wew_sred_zag", "WG_oznacz_przekroj_norma", "WG_oznaczenie_poziomu", "WG_przekroj_zbrojenia2", "WG_spadek", "WG_pilnuj",
                    "WG_przekroj_znak", "WG_baza_zbr_paleta", "WG_profile_HE", "WG_profile_IN", "WG_profile_IPE", "WG_profile_LN", "WG_profile_LR",
                    "WG_profile_RP", "WG_profile_rury", "WG_profile_UPE", "WG_profile_UPN", "WG_rury_kwadratowe", "WG_baza_stali_paleta" })
                    Assert.DoesNotContain("Unknown command", cad.Do(command));
            }
        }

        [Fact]
        public void WG_PI_start_loads_the_modules_from_a_folder_whose_path_has_a_space()
        {
            // A unique folder name with spaces in it, so module paths must survive the spaces.
            string bin = Path.Combine(Path.GetTempPath(), "pi bin " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            // Copies every file of the build output from Cad.Root's bin folder into the new
            // folder.
            foreach (string file in Directory.GetFiles(Path.Combine(Cad.Root, "bin")))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            // The finally block deletes the copied folder even when an assertion fails.
            try
            {
                using (var cad = new Cad(bin, new string[0]))
                {
                    cad.Do("WG_PI_start");
                    Assert.DoesNotContain("Unknown command", cad.Do("XY_dodajlinie"));
                }
            }
            finally { Directory.Delete(bin, true); }
        }
    }
}
