/*
 * Copies benefit records (Ellátás) and every row that hangs off them into the database reached
 * through con, rewriting each foreign key on the way. The benefit rows come from adatok.Ellatas.
 * Their child rows are read through a second connection opened here. Each row's references are
 * replaced with the Value of the matching old-ID entry in adatok.KeyAndTableNames, and the table
 * is then handed to transportData together with con. Tables go parent first (EllFelvetel, then its
 * children; PugyPenzugy before its transactions, splits and repayments) because each child remaps
 * against entries filed under its parent's table name. RegiSor makes every comparison use the
 * value a row held before any replacement, and a mapping entry with an empty Value stops the whole
 * run with an exception.
 */
using System;
using System.Data;
using System.Linq;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.Common
{
	public partial class Atkoltoztetes : System.Web.UI.Page 
	{
		/// <summary>
		/// Before the call, adatok.Ellatas must hold the benefit rows and adatok.KeyAndTableNames
		/// must hold the entries the remap loops search. Rows are changed in place before they are
		/// sent. inserted_user becomes RogzitoID on benefit rows, transaction rows and
		/// returned-payment rows. Any exception thrown by a remap leaves the method, and the using
		/// block still disposes the second connection.
		/// </summary>
		private void insertEllatasTable(System.Data.SqlClient.SqlConnection con, string UserIDS, string inserted_user)
		{
			// One string is reused for every SELECT below; each query overwrites it before it is
			// run.
			string queryCommand = "";
			// Stays null until it is assigned from adatok.Ellatas inside the using block.
			System.Data.DataTable atvett = null;
			// cone is opened from Fuggvenyek.ConnS_Func_Ret() and serves every child-table SELECT
			// except the EllAddonsMov lookup, which goes through con. Nothing is written through
			// cone; all output passes through transportData with con.
			using (System.Data.SqlClient.SqlConnection cone = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
			{
				// A freshly constructed SqlConnection is closed, so Open always runs here; the
				// check only guards against a connection that is already open.
				if (cone.State != System.Data.ConnectionState.Open)
				{
					cone.Open();
				}
				// atvett is the same DataTable object as adatok.Ellatas, not a copy, so the
				// RogzitoID write and the ID replacements below change that shared table.
				atvett = adatok.Ellatas;
				// With no benefit rows, nothing is read or sent; the method only opens and
				// disposes cone.
				if (atvett != null && atvett.Rows.Count > 0)
				{
					// Collects the source FelvetelIDs, each with a leading comma. Example: rows
					// with FelvetelID 17 and 42 give ",17,42", and Substring(1) later turns that
					// into "17,42" for the IN lists. It stays empty if no row's FelvetelID parses,
					// and then every child table is skipped.
					string atvett_IDS = "";
					foreach (System.Data.DataRow sor in atvett.Rows)
					{
						// Wrapping before any write gives the ID list and all remap checks the
						// row's original values, however many replacements happen in the loop
						// below.
						RegiSor item = new RegiSor(sor);
						long felvetelID;
						// The ID is read from the snapshot before any remap, so the list holds
						// source-side IDs that match the child rows reachable through cone. A null
						// or non-numeric FelvetelID is left out of the list, but that benefit row
						// is still sent.
						if (long.TryParse(item["FelvetelID"].ToString(), out felvetelID))
						{
							atvett_IDS += string.Format(",{0}", felvetelID);
						}

						// Every copied benefit row is stamped with the inserted_user value,
						// whatever it held before.
						item["RogzitoID"] = inserted_user;

						/*Itt fel kell cserélni az ID-ket*/
						foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
						{
							// Every mapping entry is tested against every mapped column. A match
							// on table name and old ID with a non-empty Value replaces the column,
							// and a match with an empty Value throws; entries that match nothing
							// leave the row untouched. If two entries match the same column, the
							// later one wins. Example: UgyfelID 5 with entry (SzeUgyfel, 5, "12")
							// becomes "12"; with (SzeUgyfel, 5, empty) the run stops with "Ügyfél
							// hiba!".
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UgyfelID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["UgyfelID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ügyfél hiba!");
								}
							}
							// Apolt_ID, KepviseloID, KepviseltID, VisszafizetoID and PFelvUgyfelID
							// all point at the same SzeUgyfel mappings as UgyfelID, so one person
							// can be remapped in several roles by a single entry.
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["Apolt_ID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["Apolt_ID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ápolt hiba!");
								}
							}
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["KepviseloID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["KepviseloID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ellátás képviselő hiba!");
								}
							}
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["KepviseltID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["KepviseltID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Képviselt hiba!");
								}
							}
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["VisszafizetoID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["VisszafizetoID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Kötelezett hiba!");
								}
							}
							if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["PFelvUgyfelID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["PFelvUgyfelID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Felvételre jogosult hiba!");
								}
							}
							// Unlike the other checks, this one ignores the row's current value.
							// Any Penznem entry whose ItemKey is HUF sets both FelvPenznemID and
							// MegszPenznemID to its Value. Example: a row holding currency 3 and a
							// HUF entry with Value "1" ends with both columns "1", so every copied
							// benefit carries the HUF currency ID.
							if (ioku.TableName.Equals("Penznem") && ioku.ItemKey.Equals("HUF"))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["FelvPenznemID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Pénznem FelvPenznemID hiba!");
								}
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["MegszPenznemID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Pénznem MegszPenznemID hiba!");
								}
							}
							// The relation branch (RokoniAgID) is matched against SzeRokoniAg
							// entries.
							if (ioku.TableName.Equals("SzeRokoniAg") && ioku.OldID.Equals(item["RokoniAgID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["RokoniAgID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ellátás rokoni ág hiba!");
								}
							}
							// The case officer (UgyintezoID) is matched against Dolgozo entries.
							// This mapping needs no earlier transportData call in this method.
							if (ioku.TableName.Equals("Dolgozo") && ioku.OldID.Equals(item["UgyintezoID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["UgyintezoID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ügyintéző hiba!");
								}
							}
							// JogcimID, MegszOkaID, EgyebIntezkedesID, UtalasTipusID and KerelemID
							// each use the lookup table named in their own check. A reference with
							// no entry for its old value is left as it was, not rejected.
							if (ioku.TableName.Equals("EllJogcim") && ioku.OldID.Equals(item["JogcimID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["JogcimID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Jogcím hiba!");
								}
							}
							if (ioku.TableName.Equals("EllMegszuntetesOka") && ioku.OldID.Equals(item["MegszOkaID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["MegszOkaID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Megszüntetés oka hiba!");
								}
							}
							if (ioku.TableName.Equals("EllIntezkedes") && ioku.OldID.Equals(item["EgyebIntezkedesID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["EgyebIntezkedesID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Intézkedés hiba!");
								}
							}
							if (ioku.TableName.Equals("PugyUtalasTipus") && ioku.OldID.Equals(item["UtalasTipusID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["UtalasTipusID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Utalás típus hiba!");
								}
							}
							if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["KerelemID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Ellátás kérelem hiba!");
								}
							}
							// JogiKepviseloID and PFelvJogiSzemelyID both resolve through
							// JogiSzemely entries, in the same way the person roles share
							// SzeUgyfel.
							if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["JogiKepviseloID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["JogiKepviseloID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Jogi képviselő hiba!");
								}
							}
							if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["PFelvJogiSzemelyID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["PFelvJogiSzemelyID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Felv. Jogi személy hiba!");
								}
							}
							// GyHivKerelemID is matched against GyHivKerelemMain entries; it is
							// the last benefit column remapped before the rows are sent.
							if (ioku.TableName.Equals("GyHivKerelemMain") && ioku.OldID.Equals(item["GyHivKerelemID"].ToString()))
							{
								if (!string.IsNullOrEmpty(ioku.Value))
								{
									item["GyHivKerelemID"] = ioku.Value;
								}
								else
								{
									throw new System.Exception("Gyámhivatali kérelem hiba!");
								}
							}
						}
					}/*foreach (System.Data.DataRow item in atvett.Rows)*/
					// Column list handed to transportData for EllFelvetel. FelvetelID is not in
					// it; it is passed separately as the ID column in the next call, while every
					// remapped foreign key above does appear here.
					string copy_key = "KerelemID,UgyfelID,KepviseloID,JogiKepviseloID,FelvetelDatuma,FelvUgyiratszam,FolyositasDatum,MegszunesDatuma\r\n                        MegszUgyiratszam,MegszOkaID,EllFormaID,JogcimID,FelvEgyFoJov,FelvPenznemID,MegszEgyFoJov,MegszPenznemID,UtalasTipusID\r\n                        UgyintezoID,KovFelulVizsg,Megszunt,EgyebIntezkedesID,PFelvUgyfelID,PFelvJogiSzemelyID\r\n                        ModulID,RogzitoID,Megjegyzes,Apolt_ID,Megsz_HatJogero\r\n                        Megsz_HatKelte,Megsz_Fellebbezett,Megsz_indok,HatosagiSzerzodes,KovetkezoEllenorzes,RokoniAgID,KepviseltID\r\n                        VisszafizetoID,GyHivKerelemID,HatJogero,Kiadmanyozasdatuma,KeresotevekenysegetFolytat,EgyFoJovEgyuttlakok,Jelzalog\r\n                        JogosultsagVege,EUVege,KikuldDatuma,AtvetelDatuma,Tertimegjegy,Kikuld2Datuma,Atvetel2Datuma,Terti2megjegy,Rontott\r\n                        Gondoz1ID,Gondoz2ID,Gondoz3ID,RokoniAg1ID,RokoniAg2ID,RokoniAg3ID,GondKerTevFolyt,MegszOkKorDatuma,NincsKerelem\r\n                        EgyebGyak,JogiSzemelyID,egyedulNevelo,gyamulKirendelt,tartosBeteg,elsoKifizetes,utolsoKifizetes";
					// Children below remap FelvetelID against entries whose TableName is
					// "EllFelvetel", the table name given here. This call must therefore stay
					// ahead of every child block.
					transportData(con, atvett, "EllFelvetel", copy_key, "FelvetelID", "Ellátás", false);
					// Guards all child queries. With an empty list, Substring(1) would fail on an
					// empty string, and an empty IN () is not valid SQL.
					if (atvett_IDS.Length > 0)
					{
						/*EllEloiras*/
						queryCommand = string.Format("SELECT * FROM EllEloiras WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Prescriptions (EllEloiras) are read through cone using the source
						// FelvetelIDs collected above.
						System.Data.DataTable EllEloiras = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllEloiras != null && EllEloiras.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllEloiras.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									// Points the prescription at the copied benefit through the
									// EllFelvetel entries.
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Előírás FelvetelID hiba!");
										}
									}
									// As for the benefit rows, PenznemID is set from the HUF entry
									// no matter which currency the prescription had.
									if (ioku.TableName.Equals("Penznem") && ioku.ItemKey.Equals("HUF"))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["PenznemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Előírás PenznemID hiba!");
										}
									}
									// The decision reference IntezkedesID is matched against
									// SzocDontes entries.
									if (ioku.TableName.Equals("SzocDontes") && ioku.OldID.Equals(item["IntezkedesID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["IntezkedesID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Előírás IntezkedesID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllEloiras.Rows)*/
							// EloirasID is not listed; the next call passes it as the ID column,
							// with "Előírás" as the label.
							string EllEloiras_key = "FelvetelID,EloirasDatum,PenzOsszeg,PenznemID,IntezkedesID,kiegeszites,EgyeniGyogyKeret,EsetiGyogyKeret";
							transportData(con, EllEloiras, "EllEloiras", EllEloiras_key, "EloirasID", "Előírás", false);
						}/*if (EllEloiras != null && EllEloiras.Rows.Count > 0)*/
						/*PugyLevonas*/
						queryCommand = string.Format("SELECT * FROM PugyLevonas WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Deductions (PugyLevonas) for the copied benefits are read through cone.
						System.Data.DataTable PugyLevonas = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (PugyLevonas != null && PugyLevonas.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in PugyLevonas.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Levonás FelvetelID hiba!");
										}
									}
									// The deduction's target, either a person (CelUgyfelID) or a
									// legal entity (CelJogiSzemelyID), is remapped through its own
									// mapping table.
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["CelUgyfelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CelUgyfelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Levonás ügyfél hiba!");
										}
									}
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["CelJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CelJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Levonás CelJogiSzemelyID hiba!");
										}
									}
									// LevonasJogcimID and PugyUtalasTipusID are matched against
									// the lookup tables of the same names.
									if (ioku.TableName.Equals("LevonasJogcim") && ioku.OldID.Equals(item["LevonasJogcimID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["LevonasJogcimID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Levonás LevonasJogcimID hiba!");
										}
									}
									if (ioku.TableName.Equals("PugyUtalasTipus") && ioku.OldID.Equals(item["PugyUtalasTipusID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["PugyUtalasTipusID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Levonás utalás típus hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in PugyLevonas.Rows)*/
							// The variable name refers to another table, but the columns listed
							// are the PugyLevonas ones used in the next call.
							string EllTamogatas_key = "FelvetelID,Szazalek,Osszeg,CelJogiSzemelyID,CelUgyfelID,Kifizetes,LevonasJogcimID,LevonasKezdete,LevonasVege\r\n                            LevonasUtalasa,PugyUtalasTipusID,FogyasztoiSzam,FizetoKod,Azonosito3,Azonosito4,KshOsszeg,KovHatSzama,MegallTamFormaID";
							// No ID column or label is passed. Nothing later in this method remaps
							// against "PugyLevonas", so no child depends on these rows.
							transportData(con, PugyLevonas, "PugyLevonas", EllTamogatas_key, null, null, false);
						}/*if (PugyLevonas != null && PugyLevonas.Rows.Count > 0)*/
						/*EllSzunet*/
						queryCommand = string.Format("SELECT * FROM EllSzunet WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Suspensions (EllSzunet) for the copied benefits are read through cone.
						System.Data.DataTable EllSzunet = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllSzunet != null && EllSzunet.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllSzunet.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Szünetelés FelvetelID hiba!");
										}
									}
									// The suspension reason SzunetOkaID is matched against
									// EllSzunetOka entries.
									if (ioku.TableName.Equals("EllSzunetOka") && ioku.OldID.Equals(item["SzunetOkaID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["SzunetOkaID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Szünetelés SzunetOkaID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllSzunet.Rows)*/
							string EllSzunet_key = "FelvetelID,Kezdete,Vege,SzunetOkaID,KezdeteHatSzam,VegeHatSzam,Szazalek,Hat_Kelte,Jogero,Fellebbezett\r\n                                JelentkezesIdeje,VegeHat_Kelte,VegeJogero,ElbirAzon,VegeElbirAzon,SubReady,SzunetelesVagyFelFuggesztes,VarhatoVege,MegszOkBejelentDatum";
							// SzunetID is passed as the ID column with the label "Szünetelés",
							// following the same pattern as EllFelvetel and EllEloiras.
							transportData(con, EllSzunet, "EllSzunet", EllSzunet_key, "SzunetID", "Szünetelés", false);
						}/*if (EllSzunet != null && EllSzunet.Rows.Count > 0)*/
						/*EllFelulvizsgalat*/
						queryCommand = string.Format("SELECT * FROM EllFelulvizsgalat WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Reviews (EllFelulvizsgalat) for the copied benefits are read through
						// cone.
						System.Data.DataTable EllFelulvizsgalat = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllFelulvizsgalat != null && EllFelulvizsgalat.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllFelulvizsgalat.Rows)
							{
								RegiSor item = new RegiSor(sor);

								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat FelvetelID hiba!");
										}
									}
									if (ioku.TableName.Equals("EllMegszuntetesOka") && ioku.OldID.Equals(item["MegszOkaID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["MegszOkaID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat MegszOkaID hiba!");
										}
									}
									// PenznemID is forced to the HUF entry's Value, as in the
									// other currency columns.
									if (ioku.TableName.Equals("Penznem") && ioku.ItemKey.Equals("HUF"))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["PenznemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat PenznemID hiba!");
										}
									}
									// Two staff columns, the one who carried out the review
									// (VegezteDolgozoID) and the one who checked it
									// (EllenorDolgozoID), both resolve through Dolgozo entries.
									if (ioku.TableName.Equals("Dolgozo") && ioku.OldID.Equals(item["VegezteDolgozoID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["VegezteDolgozoID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat végezte hiba!");
										}
									}
									if (ioku.TableName.Equals("Dolgozo") && ioku.OldID.Equals(item["EllenorDolgozoID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["EllenorDolgozoID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat ellenőrízte hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllFelulvizsgalat.Rows)*/
							string EllFelulvizsgalat_key = "FelvetelID,Datum,Ugyiratszam,EgyFoJov,PenznemID,VegezteDolgozoID,EllenorDolgozoID,HatKelte,HatJogero\r\n                                ElbirAzon,SubReady,DONTES_TIPUSA,UGYLETTIPUS,MegszOkaID,MegszDatum,TovabbDatum,ErvenyesTol,ErvenyesIG,FelulvizsgOka\r\n                                EgyeniGyKeret,Koltsege,SzakhatosagKelte,SzakhatosagSzama,KikuldDatuma,AtvetelDatuma,Tertimegjegy,Halasztott";
							// Sent without an ID column; no later block refers to review rows.
							transportData(con, EllFelulvizsgalat, "EllFelulvizsgalat", EllFelulvizsgalat_key, null, null, false);
						}/*if (EllFelulvizsgalat != null && EllFelulvizsgalat.Rows.Count > 0)*/
						/*EllKozgyogy*/
						queryCommand = string.Format("SELECT * FROM EllKozgyogy WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// EllKozgyogy rows need only their FelvetelID remapped, because no other
						// foreign key is checked for this table.
						System.Data.DataTable EllKozgyogy = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllKozgyogy != null && EllKozgyogy.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllKozgyogy.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Felülvizsgálat FelvetelID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllKozgyogy.Rows)*/
							string EllKozgyogy_key = "FelvetelID,ErvenyesegDatuma,GyogyszerKeretDatuma,IgazolvanySzama,EgyeniGyKeret,Koltsege,SzakhatosagKelte,SzakhatosagSzama,EsetiKeret,ElozoIgazolvanyLejarta";
							// Sent without an ID column or label.
							transportData(con, EllKozgyogy, "EllKozgyogy", EllKozgyogy_key, null, null, false);
						}/*if (EllKozgyogy != null && EllKozgyogy.Rows.Count > 0)*/
						/*PugyPenzugy*/
						queryCommand = string.Format("SELECT * FROM PugyPenzugy WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Payments (PugyPenzugy) for the copied benefits are read through cone.
						// The transaction, split and repayment blocks nested under this one all
						// depend on these rows.
						System.Data.DataTable PugyPenzugy = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (PugyPenzugy != null && PugyPenzugy.Rows.Count > 0)
						{
							// Same leading-comma format as atvett_IDS. It is filled from the
							// snapshot before remapping, so it holds source PugyIDs for the nested
							// queries on cone.
							string PugyPenzugy_IDS = "";
							foreach (System.Data.DataRow sor in PugyPenzugy.Rows)
							{
								RegiSor item = new RegiSor(sor);
								long pugyID;
								// A PugyID that does not parse is left out of the list; its
								// payment row is still sent, but its splits and repayments are not
								// looked up.
								if (long.TryParse(item["PugyID"].ToString(), out pugyID))
								{
									PugyPenzugy_IDS += string.Format(",{0}", pugyID);
								}
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy FelvetelID hiba!");
										}
									}
									// The payee can be a person or a legal entity. Each is
									// remapped through its own table, together with the transfer
									// type.
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["CimzettUgyfelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CimzettUgyfelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy ügyfél hiba!");
										}
									}
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["CimzettJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CimzettJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy CimzettJogiSzemelyID hiba!");
										}
									}
									if (ioku.TableName.Equals("PugyUtalasTipus") && ioku.OldID.Equals(item["PugyUtalasTipusID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["PugyUtalasTipusID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy utalás típus hiba!");
										}
									}
									// The payment currency UtalasPenznemID is set from the HUF
									// entry whatever it held.
									if (ioku.TableName.Equals("Penznem") && ioku.ItemKey.Equals("HUF"))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UtalasPenznemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy PenznemID hiba!");
										}
									}
									// The payee address references, town (CimzettTelepulesID) and
									// street (CimzettUtcaID), are matched against CimTelepules and
									// CimUtca entries.
									if (ioku.TableName.Equals("CimTelepules") && ioku.OldID.Equals(item["CimzettTelepulesID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CimzettTelepulesID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy Település hiba!");
										}
									}
									if (ioku.TableName.Equals("CimUtca") && ioku.OldID.Equals(item["CimzettUtcaID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["CimzettUtcaID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Pénzügy Utca hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in PugyPenzugy.Rows)*/
							string PugyPenzugy_key = "FelvetelID,UtalasOsszeg,UtalasPenznemID,EsedekesDatum,UtalasDatum,PugyUtalasTipusID,Fizetve,EgyediOsszeg\r\n                                CimzettUgyfelID,CimzettJogiSzemelyID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam,CimzettSzamlaSzam,NapokSzama\r\n                                Kozlemeny1,Kozlemeny2,Kozlemeny3,Megjegyzes,Kiegeszites";
							// Passes PugyID as the ID column, and the last argument is true here
							// unlike most calls. Splits and repayments remap PugyID against
							// entries named "PugyPenzugy", so this must come before them.
							transportData(con, PugyPenzugy, "PugyPenzugy", PugyPenzugy_key, "PugyID", "Pénzügy", true);
							// Skips all payment-dependent tables when no PugyID parsed, for the
							// same empty IN list reason as above.
							if (PugyPenzugy_IDS.Length > 0)
							{
								/*PugyTranzakcio*/
								queryCommand = string.Format(@"
                                    SELECT DISTINCT CASE 
                                        WHEN TR.Utalas_Tipus IS NOT NULL THEN TR.Utalas_Tipus
                                        WHEN TR.Utalas_Tipus IS NULL AND BO.TranzakcioID IS NOT NULL THEN PU.PugyUtalasTipus
                                        ELSE NULL END AS Utalas_Tipus,TR.RogzitoID,BO.TranzakcioID
                                    FROM PugyPenzugyBontas BO
                                    LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=BO.UtalasTipusID
                                    LEFT OUTER JOIN PugyTranzakcio TR ON TR.TranzakcioID=BO.TranzakcioID
                                    WHERE PugyID IN ({0}) AND BO.TranzakcioID IS NOT NULL", PugyPenzugy_IDS.Substring(1));
								// One transaction can be referenced by several splits. DISTINCT
								// folds the repeated rows for it into one.
								System.Data.DataTable PugyTranzakcio = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
								// Utalas_Tipus keeps the transaction's own type when it has one,
								// and otherwise falls back to the transfer type's PugyUtalasTipus.
								// Because the query keeps only splits that have a TranzakcioID,
								// the fallback branch applies to every transaction without its own
								// type. These rows come straight from the query, so RogzitoID is
								// written on the DataRow directly; no column is remapped.
								if (PugyTranzakcio != null && PugyTranzakcio.Rows.Count > 0)
								{
									foreach (System.Data.DataRow item in PugyTranzakcio.Rows)
									{
										item["RogzitoID"] = inserted_user;
									}/*foreach (System.Data.DataRow item in PugyTranzakcio.Rows)*/
									// Only RogzitoID and Utalas_Tipus are listed; TranzakcioID is
									// passed as the ID column. Splits remap TranzakcioID against
									// "PugyTranzakcio" entries, so this call precedes the split
									// block.
									string PugyTranzakcio_key = "RogzitoID,Utalas_Tipus";
									transportData(con, PugyTranzakcio, "PugyTranzakcio", PugyTranzakcio_key, "TranzakcioID", "Tranzakció", false);
								}/*if (PugyTranzakcio != null && PugyTranzakcio.Rows.Count > 0)*/
								/*PugyPenzugyBontas*/
								queryCommand = string.Format("SELECT * FROM PugyPenzugyBontas WHERE PugyID IN ({0})", PugyPenzugy_IDS.Substring(1));
								// Splits (PugyPenzugyBontas) are read with the same PugyID list as
								// the transaction query. Every non-null TranzakcioID found here
								// therefore belongs to a transaction that was just sent.
								System.Data.DataTable PugyPenzugyBontas = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
								if (PugyPenzugyBontas != null && PugyPenzugyBontas.Rows.Count > 0)
								{
									foreach (System.Data.DataRow sor in PugyPenzugyBontas.Rows)
									{
										RegiSor item = new RegiSor(sor);
										/*Itt fel kell cserélni az ID-ket*/
										foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
										{
											// Points the split at its copied payment through the
											// PugyPenzugy entries.
											if (ioku.TableName.Equals("PugyPenzugy") && ioku.OldID.Equals(item["PugyID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["PugyID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás PugyID hiba!");
												}
											}
											if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["CimzettUgyfelID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["CimzettUgyfelID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás ügyfél hiba!");
												}
											}
											if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["CimzettJogiSzemelyID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["CimzettJogiSzemelyID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás CelJogiSzemelyID hiba!");
												}
											}
											// The split's legal-basis column BontasJogcimID is
											// matched against LevonasJogcim entries, the same
											// lookup used for deductions.
											if (ioku.TableName.Equals("LevonasJogcim") && ioku.OldID.Equals(item["BontasJogcimID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["BontasJogcimID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás LevonasJogcimID hiba!");
												}
											}
											if (ioku.TableName.Equals("PugyUtalasTipus") && ioku.OldID.Equals(item["UtalasTipusID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["UtalasTipusID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás utalás típus hiba!");
												}
											}
											// PenznemID on the split is forced to the HUF entry's
											// Value.
											if (ioku.TableName.Equals("Penznem") && ioku.ItemKey.Equals("HUF"))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["PenznemID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás PenznemID hiba!");
												}
											}
											if (ioku.TableName.Equals("CimTelepules") && ioku.OldID.Equals(item["CimzettTelepulesID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["CimzettTelepulesID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás Település hiba!");
												}
											}
											if (ioku.TableName.Equals("CimUtca") && ioku.OldID.Equals(item["CimzettUtcaID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["CimzettUtcaID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás Utca hiba!");
												}
											}
											// Uses the transaction entries, which exist only
											// because transportData for PugyTranzakcio ran first;
											// a split processed before that call would find no
											// match and keep its old ID.
											if (ioku.TableName.Equals("PugyTranzakcio") && ioku.OldID.Equals(item["TranzakcioID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["TranzakcioID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Bontás TranzakcioID hiba!");
												}
											}
										}
									}/*foreach (System.Data.DataRow item in PugyPenzugyBontas.Rows)*/
									string PugyPenzugyBontas_key = "PugyID,TovabbUtal,CimzettUgyfelID,CimzettJogiSzemelyID,CimzettTelepulesID,CimzettUtcaID\r\n                                    CimzettHazszam,CimzettSzamlaSzam,Osszeg,PenznemID,BontasJogcimID,UtalasTipusID,Kozlemeny1,Kozlemeny2,Kozlemeny3\r\n                                    Kifizetes,EsedekesDatum,UtalasDatum,TranzakcioID,Fizetve,PugyElolegID,UserID,ProcessID,Megjegyzes,KifizetettOsszeg";
									// Sent without an ID column, so nothing else in this method
									// can reference the copied splits.
									transportData(con, PugyPenzugyBontas, "PugyPenzugyBontas", PugyPenzugyBontas_key, null, null, false);
								}/*if (PugyPenzugyBontas != null && PugyPenzugyBontas.Rows.Count > 0)*/
								/*ELL_Visszafizetendo*/
								queryCommand = string.Format(@"SELECT * FROM ELL_Visszafizetendo WHERE PugyID IN ({0}) OR ISNULL(OldFelvetelID,-1) IN ({1})", PugyPenzugy_IDS.Substring(1), atvett_IDS.Substring(1));
								// A repayment row qualifies through its payment or through its
								// OldFelvetelID. Example: with PugyIDs "7,9" and FelvetelIDs
								// "17,42", a row with PugyID 9, or one with OldFelvetelID 42, is
								// selected. ISNULL turns a missing OldFelvetelID into -1 so it can
								// be compared.
								System.Data.DataTable ELL_Visszafizetendo = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
								if (ELL_Visszafizetendo != null && ELL_Visszafizetendo.Rows.Count > 0)
								{
									// Holds the source VisszafizetendoIDs, gathered before remap,
									// for the Ell_visszafizetve query.
									string ELL_Visszafizetendo_IDS = "";
									foreach (System.Data.DataRow sor in ELL_Visszafizetendo.Rows)
									{
										RegiSor item = new RegiSor(sor);
										long visszafizetendoID;
										if (long.TryParse(item["VisszafizetendoID"].ToString(), out visszafizetendoID))
										{
											ELL_Visszafizetendo_IDS += string.Format(",{0}", visszafizetendoID);
										}
										/*Itt fel kell cserélni az ID-ket*/
										foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
										{
											// PugyID, FelvetelID and OldFelvetelID are each
											// remapped. Both benefit columns resolve through the
											// same EllFelvetel entries.
											if (ioku.TableName.Equals("PugyPenzugy") && ioku.OldID.Equals(item["PugyID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["PugyID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Visszafizetés PugyID hiba!");
												}
											}
											if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["FelvetelID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Visszafizetés FelvetelID hiba!");
												}
											}
											// Because a row can be selected through OldFelvetelID
											// alone, its FelvetelID may point at a benefit outside
											// the copied set. That value is then left unchanged.
											if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["OldFelvetelID"].ToString()))
											{
												if (!string.IsNullOrEmpty(ioku.Value))
												{
													item["OldFelvetelID"] = ioku.Value;
												}
												else
												{
													throw new System.Exception("Visszafizetés OldFelvetelID hiba!");
												}
											}
										}
									}/*foreach (System.Data.DataRow item in ELL_Visszafizetendo.Rows)*/
									string ELL_Visszafizetendo_key = "FelvetelID,EV,HONAP,OSSZEG,UTALVA,Tipus,PugyID,KotelezettID,Ugyiratszam,NyilvDatum,HatJogeros\r\n                                        Megjegyzes,OldFelvetelID,VisszafizVege,TudomasSzerzes,Rendszeresseg,EredetiOsszeg,EgyFoJov,Kamat,Meltanyossag,Toke\r\n                                        DologiJavak,Mennyiseg,ME,RendszEgyeb,JogosulatlanIgenybevetel";
									// Passes VisszafizetendoID as the ID column. Ell_visszafizetve
									// remaps against "ELL_Visszafizetendo" entries, so this call
									// must come first.
									transportData(con, ELL_Visszafizetendo, "ELL_Visszafizetendo", ELL_Visszafizetendo_key, "VisszafizetendoID", "Visszafizetendő", false);
									/*Ell_visszafizetve*/
									if (ELL_Visszafizetendo_IDS.Length > 0)
									{
										// Repayments already made (Ell_visszafizetve) are read by
										// the source VisszafizetendoIDs, only when at least one
										// parsed.
										queryCommand = string.Format("SELECT * FROM Ell_visszafizetve WHERE VisszafizetendoID IN ({0})", ELL_Visszafizetendo_IDS.Substring(1));
										System.Data.DataTable Ell_visszafizetve = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
										if (Ell_visszafizetve != null && Ell_visszafizetve.Rows.Count > 0)
										{
											foreach (System.Data.DataRow sor in Ell_visszafizetve.Rows)
											{
												RegiSor item = new RegiSor(sor);
												/*Itt fel kell cserélni az ID-ket*/
												foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
												{
													// Points the repayment at its copied repayment
													// record through the entries filed under
													// ELL_Visszafizetendo.
													if (ioku.TableName.Equals("ELL_Visszafizetendo") && ioku.OldID.Equals(item["VisszafizetendoID"].ToString()))
													{
														if (!string.IsNullOrEmpty(ioku.Value))
														{
															item["VisszafizetendoID"] = ioku.Value;
														}
														else
														{
															throw new System.Exception("Visszafizetett VisszafizetendoID hiba!");
														}
													}

													// UgyfelID on a repayment resolves through SzeUgyfel
													// like every other person reference.
													if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UgyfelID"].ToString()))
													{
														if (!string.IsNullOrEmpty(ioku.Value))
														{
															item["UgyfelID"] = ioku.Value;
														}
														else
														{
															throw new System.Exception("Visszafizetés UgyfelID hiba!");
														}
													}
												}
											}/*foreach (System.Data.DataRow item in Ell_visszafizetve.Rows)*/
											string Ell_visszafizetve_key = "UgyfelID,Osszeg,VisszafizetendoID,Datum,DologiJavak,Mennyiseg,ME";
											// The last step of the payment chain; sent without an
											// ID column.
											transportData(con, Ell_visszafizetve, "Ell_visszafizetve", Ell_visszafizetve_key, null, null, false);
										}/*if (Ell_visszafizetve != null && Ell_visszafizetve.Rows.Count > 0)*/
									}/*if (ELL_Visszafizetendo_IDS.Length > 0)*/
								}/*if (ELL_Visszafizetendo != null && ELL_Visszafizetendo.Rows.Count > 0)*/
							}/*if (PugyPenzugy_IDS.Length > 0)*/
						}/*if (PugyPenzugy != null && PugyPenzugy.Rows.Count > 0)*/
						/*PTREllatas*/
						queryCommand = string.Format("SELECT * FROM PTREllatas WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Data-register rows (PTREllatas) for the copied benefits are read through
						// cone.
						System.Data.DataTable PTREllatas = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (PTREllatas != null && PTREllatas.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in PTREllatas.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PtrExport FelvetelID hiba!");
										}
									}
									// KerelemID is matched against EllKerelem entries, as on the
									// benefit row.
									if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["KerelemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PtrExport MegszOkaID hiba!");
										}
									}
									// The register row's own UgyfelID is remapped through
									// SzeUgyfel entries as well.
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UgyfelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UgyfelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PtrExport UgyfelID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in PTREllatas.Rows)*/
							string PTREllatas_key = "IgenyloTAJ,JogosultTAJ,EllatasTipusKod,TamKezdete,TamVege,FelulvEsedekes,HaviBruttoOsszeg,SzolgaltatonakFizetendo\r\n                                SzolgaltatonakFizetendo2,TortHonap,TortHonapOsszeg,EgyeniGyogyszerkeret,EsetiKeret,TermeszetbeniKifiz,PenzbeniHaviOsszeg\r\n                                PenzbeniPotlek,SzunetelesKezdete,SzunetelesVege,SzunetelesTortHonap,SzunetelesOsszeg,SzunetelesVisszateritendoOsszeg\r\n                                FelfuggKezdete,FelfuggVege,EltartottGyermekekSzama,EltartottEgyebSzama,IgenylovelKozosHaztElok,CsaladbaFogGyamulKirHozzatart\r\n                                TamogatasJogcime,SzolgaltatoNeve,SzolgaltatoNeveEgyebEsMiaz,FogyAzonosito,FogyHelyAzonosito,EgyebAzonosito,SzolgaltatoNeve2\r\n                                SzolgaltatoNeve2EgyebEsMiaz,FogyAzonosito2,FogyHelyAzonosito2,EgyebAzonosito2,DontesJavaslatTipus,Ugyiratszam\r\n                                EgyFogyEgysJutoJovedelem,EgyForeJutoHaviJovedelem,EgyForeSzamHaviCsaladiJovhatar,KiadmanyozasKelte,JogeroreEmelkedes\r\n                                FelvetelID,KerelemID,SikeresFeltoltesDatuma,UgyfelID,ExportAzonosito,PtrAzonosito,PtrAzonositoVissza,TamogatasJogcime2\r\n                                ModulID";
							// Sent without an ID column; FelvetelID, KerelemID and UgyfelID appear
							// in the column list because they are plain foreign keys here.
							transportData(con, PTREllatas, "PTREllatas", PTREllatas_key, null, null, false);
						}/*if (PTREllatas != null && PTREllatas.Rows.Count > 0)*/
						/*PTRELL*/
						queryCommand = string.Format("SELECT * FROM PTELL WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Reads table PTELL, held in a variable named PTRELL; the same table name
						// is used when sending.
						System.Data.DataTable PTRELL = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (PTRELL != null && PTRELL.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in PTRELL.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PtrExport FelvetelID hiba!");
										}
									}
									// PTELL rows carry only the two references FelvetelID and
									// KerelemID, both remapped as for PTREllatas.
									if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["KerelemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PtrExport MegszOkaID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in PTRELL.Rows)*/
							string PTRELL_key = "KerelemID,FelvetelID,MegallapitAzon,MegszAzon,ElutasitasAzon,MigrAzon,IOUgylettipus,IOEllatasTipus\r\n                                IOFeldolgAzon,IOUgyletAzon,IOEllatasAzon,IOFeladatID,OTranzicioNev,OVerzio,EllatasAzon,UgyAzon,Ready,VarhatoIdopont\r\n                                Dead,FeladasDatum,ElozmenyAzon";
							// Sent without an ID column.
							transportData(con, PTRELL, "PTELL", PTRELL_key, null, null, false);
						}/*if (PTRELL != null && PTRELL.Rows.Count > 0)*/
						/*EllAddonsMov*/
						queryCommand = $@"
                            SELECT M.AddonsMovID AS NewAddonsMovID,T.TorzsNev AS TargetTorzsNev
                                FROM (SELECT AddTorzsID, TorzsNev FROM EllAddTorzs WHERE TorzsNev IN ('Érvényesség ideje','Igazolvány szám'
                                    ,'Gyógyszerkeret dátuma','Egyéni gyógyszerkeret','Gyógyító ellátás költsége','Szakhatóság kelte','Szakhatóság száma'
                                    ,'Eseti keret')) T
                                LEFT OUTER JOIN EllAddonsMov M ON M.AddonsMovID IN
	                                (SELECT TOP 1 AddonsMovID FROM EllAddonsMov WHERE AddTorzsID = T.AddTorzsID ORDER BY AddonsMovID)
                                WHERE M.AddonsMovID IS NOT NULL
                            ";
						// Read through con, not cone. For each of the eight named EllAddTorzs
						// entries it takes the lowest AddonsMovID linked to it and drops names
						// that have none. The result pairs each name (TargetTorzsNev) with the ID
						// it has on the con side (NewAddonsMovID).
						System.Data.DataTable EllAddonsMov = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						/*EllAddons*/
						queryCommand = $@"
                            SELECT A.AddonsID,A.FelvetelID,A.Field1,A.Field2,A.Field3,A.Field4,A.Field5,A.AddonsMovID,Plus.TorzsNev FROM 
                            (SELECT * FROM EllAddons WHERE FelvetelID IN ({atvett_IDS.Substring(1)})) A
                            INNER JOIN (SELECT M.AddonsMovID,T.TorzsNev
                                FROM EllAddTorzs T
                                LEFT OUTER JOIN EllAddonsMov M ON M.AddTorzsID = T.AddTorzsID
                                WHERE TorzsNev IN ('Érvényesség ideje','Igazolvány szám'
                                    ,'Gyógyszerkeret dátuma','Egyéni gyógyszerkeret','Gyógyító ellátás költsége','Szakhatóság kelte','Szakhatóság száma'
                                    ,'Eseti keret') AND M.AddTorzsID IS NOT NULL
                            ) Plus ON Plus.AddonsMovID=A.AddonsMovID
                            ";
						// Read through cone: addon rows of the copied benefits whose AddonsMovID
						// belongs to one of the same eight names. Each row carries that name in
						// TorzsNev so it can be joined by name, since the IDs differ between the
						// two connections.
						System.Data.DataTable EllAddons = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						// Both sides are needed. When con has none of the eight names, no addon
						// rows are sent.
						if (EllAddons != null && EllAddons.Rows.Count > 0 && EllAddonsMov != null && EllAddonsMov.Rows.Count > 0)
						{
							// Clone copies only the schema. Each array passed to LoadDataRow must
							// follow its column order: AddonsID, FelvetelID, Field1 to Field5,
							// AddonsMovID, TorzsNev.
							System.Data.DataTable new_Table = EllAddons.Clone();
							// Joins by name and keeps every source column except AddonsMovID,
							// which becomes the con-side NewAddonsMovID. Example: an addon with
							// AddonsMovID 31 named 'Eseti keret', where con's lowest ID for that
							// name is 8, is loaded with 8. Rows with a null AddonsMovID are
							// filtered out.
							var copied_data = EllAddons.AsEnumerable().Join(EllAddonsMov.AsEnumerable()
								, item => item["TorzsNev"].ToString()
								, dict => dict["TargetTorzsNev"].ToString()
								, (item, dict) => new
								{
									item,
									dict
								}).Where(a => !a.item.IsNull("AddonsMovID")).Select(a => new_Table.LoadDataRow(new object[]{
								a.item.Field<int>("AddonsID")
								, a.item.Field<int>("FelvetelID")
								, a.item.Field<string>("Field1")
								, a.item.Field<int?>("Field2")
								, a.item.Field<double?>("Field3")
								, a.item.Field<DateTime?>("Field4")
								, a.item.Field<bool?>("Field5")
								, a.dict.Field<int?>("NewAddonsMovID")
								, a.item.Field<string>("TorzsNev")
							}, false));
							// Only builds and sends a table when the join produced at least one
							// row.
							if (copied_data != null && copied_data.Count() > 0)
							{
								// The loaded rows are copied into a separate table, and that copy
								// is what gets remapped and sent.
								System.Data.DataTable copied_Table = copied_data.CopyToDataTable();
								foreach (System.Data.DataRow sor in copied_Table.Rows)
								{
									RegiSor item = new RegiSor(sor);
									/*Itt fel kell cserélni az ID-ket*/
									foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
									{
										// FelvetelID is the only reference remapped here;
										// AddonsMovID was already replaced by the join. The error
										// text repeats the one used for prescriptions.
										if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
										{
											if (!string.IsNullOrEmpty(ioku.Value))
											{
												item["FelvetelID"] = ioku.Value;
											}
											else
											{
												throw new System.Exception("Előírás FelvetelID hiba!");
											}
										}
									}
								}/*foreach (System.Data.DataRow item in copied_Table.Rows)*/
								// AddonsID and TorzsNev are not listed, and no ID column is
								// passed, so only the benefit link, the five value fields and the
								// con-side AddonsMovID are handed over.
								string copied_Table_key = "FelvetelID,Field1,Field2,Field3,Field4,Field5,AddonsMovID";
								transportData(con, copied_Table, "EllAddons", copied_Table_key, null, null, false);
							}
						}/*if (EllAddons != null && EllAddons.Rows.Count > 0 && EllAddonsMov != null && EllAddonsMov.Rows.Count > 0)*/
						/*PugyVisszaErkezo*/
						queryCommand = string.Format("SELECT * FROM PugyVisszaErkezo WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Returned payments (PugyVisszaErkezo) for the copied benefits are read
						// through cone.
						System.Data.DataTable PugyVisszaErkezo = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (PugyVisszaErkezo != null && PugyVisszaErkezo.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in PugyVisszaErkezo.Rows)
							{
								RegiSor item = new RegiSor(sor);
								// Written through the wrapper before the remap loop; reads of
								// RogzitoID would still return the old value.
								item["RogzitoID"] = inserted_user;

								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PugyVisszaErkezo FelvetelID hiba!");
										}
									}
									if (ioku.TableName.Equals("EllJogcim") && ioku.OldID.Equals(item["JogcimID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["JogcimID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PugyVisszaErkezo Jogcím hiba!");
										}
									}
									if (ioku.TableName.Equals("PugyUtalasTipus") && ioku.OldID.Equals(item["UtalasTipusID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UtalasTipusID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PugyVisszaErkezo utalás típus hiba!");
										}
									}
									// The return reason (VisszaErkezesOkaID) and the action taken
									// (VisszaErkezesIntezkedeseID) are each matched against their
									// own lookup entries.
									if (ioku.TableName.Equals("PugyVisszaErkezesOka") && ioku.OldID.Equals(item["VisszaErkezesOkaID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["VisszaErkezesOkaID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PugyVisszaErkezo VisszaErkezesOkaID hiba!");
										}
									}
									if (ioku.TableName.Equals("PugyVisszaErkezesIntezkedese") && ioku.OldID.Equals(item["VisszaErkezesIntezkedeseID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["VisszaErkezesIntezkedeseID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("PugyVisszaErkezo VisszaErkezesIntezkedeseID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in PugyVisszaErkezo.Rows)*/
							// FelvetelID is listed as an ordinary column here, and no ID column is
							// passed in the call below.
							string PugyVisszaErkezo_key = "Ugyfel,EllFormaID,JogcimID,EsedekesDatum,UtalasOsszeg,UtalasDatum,FelvUgyiratszam,CimzettNev\r\n                                UtalasTipusID,CimzettSzamlaszam,CimzettUtalasCim,JovairasDatuma,JovairasBankiKivonat,VisszaErkezesOkaID\r\n                                VisszaErkezesIntezkedeseID,UjraFolyDatum,UjraFolyBankiKivonat,UjraFolyOsszeg,RogzitoID,RogzitesDatuma,FelvetelID";
							transportData(con, PugyVisszaErkezo, "PugyVisszaErkezo", PugyVisszaErkezo_key, null, null, false);
						}/*if (PugyVisszaErkezo != null && PugyVisszaErkezo.Rows.Count > 0)*/
						/*GyHivOtthonTerTam*/
						queryCommand = string.Format("SELECT * FROM GyHivOtthonTerTam WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// GyHivOtthonTerTam rows for the copied benefits are read through cone.
						System.Data.DataTable GyHivOtthonTerTam = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (GyHivOtthonTerTam != null && GyHivOtthonTerTam.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in GyHivOtthonTerTam.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Otthont FelvetelID hiba!");
										}
									}
									// JogiSzemelyID, FelhasznalasiCelID and UtogondozoID each
									// resolve through their own lookup entries. UtogondozoID is a
									// person and so uses SzeUgyfel.
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["JogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["JogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Otthont JogiSzemelyID hiba!");
										}
									}
									if (ioku.TableName.Equals("GyHivFelhasznalasiCel") && ioku.OldID.Equals(item["FelhasznalasiCelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelhasznalasiCelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Otthont FelhasznalasiCelID hiba!");
										}
									}
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UtogondozoID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UtogondozoID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Otthont Ügyfél hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in GyHivOtthonTerTam.Rows)*/
							string GyHivOtthonTerTam_key = "FelvetelID,Meginditva,EljarasAllapot,NyilvDatum,Ugyiratszam,LezarasDatum,HatTipus,HatTartalma\r\n                                UtogondozoID,ElszamolasIdeje,ElszamolasEredmenye,Elaszamolt,JogiSzemelyID,FelhasznalasiCelID,HatJogeros,PenzOsszeg,AlapOsszeg\r\n                                NevelesbeVetMegsz,MegszNagykoruvaVal,NevelesbeVetIdoTart,Egyszerif";
							// Sent without an ID column.
							transportData(con, GyHivOtthonTerTam, "GyHivOtthonTerTam", GyHivOtthonTerTam_key, null, null, false);
						}/*if (GyHivOtthonTerTam != null && GyHivOtthonTerTam.Rows.Count > 0)*/
						/*GyHivTartasdijMegelloleg*/
						queryCommand = string.Format("SELECT * FROM GyHivTartasdijMegelloleg WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// GyHivTartasdijMegelloleg rows for the copied benefits are read through
						// cone.
						System.Data.DataTable GyHivTartasdijMegelloleg = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (GyHivTartasdijMegelloleg != null && GyHivTartasdijMegelloleg.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in GyHivTartasdijMegelloleg.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Tartásdíj FelvetelID hiba!");
										}
									}
									// Four separate legal-entity columns (JogiSzemelyID,
									// BirJogiSzemelyID, MegszJogiSzemelyID, TovJogiSzemelyID) all
									// resolve through JogiSzemely entries. Each is compared with
									// its own original value.
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["JogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["JogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Tartásdíj JogiSzemelyID hiba!");
										}
									}
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["BirJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["BirJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Tartásdíj BirJogiSzemelyID hiba!");
										}
									}
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["MegszJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["MegszJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Tartásdíj MegszJogiSzemelyID hiba!");
										}
									}
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["TovJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["TovJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("Tartásdíj TovJogiSzemelyID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in GyHivTartasdijMegelloleg.Rows)*/
							string GyHivTartasdijMegelloleg_key = "FelvetelID,BirJogiSzemelyID,BirIteletSzam,BirDatum,BirJogeros,BirOsszeg,MegszJogiSzemelyID,TovJogiSzemelyID\r\n                                TovOka,JogiSzemelyID,HatTipus,HatTartalma,HatJogeros,Meginditva,EljarasAllapot,NyilvDatum,Ugyiratszam,LezarasDatum\r\n                                AlapOsszeg,ElrendelesTip,VegIratSzama,VegIratKelte";
							// Sent without an ID column.
							transportData(con, GyHivTartasdijMegelloleg, "GyHivTartasdijMegelloleg", GyHivTartasdijMegelloleg_key, null, null, false);
						}/*if (GyHivTartasdijMegelloleg != null && GyHivTartasdijMegelloleg.Rows.Count > 0)*/
						/*EllEloirasPlusInfo*/
						queryCommand = string.Format("SELECT * FROM EllEloirasPlusInfo WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Extra prescription data (EllEloirasPlusInfo) is read by FelvetelID, not
						// by prescription, so it does not depend on EllEloiras having been sent.
						System.Data.DataTable EllEloirasPlusInfo = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllEloirasPlusInfo != null && EllEloirasPlusInfo.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllEloirasPlusInfo.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllEloirasPlusInfo FelvetelID hiba!");
										}
									}
									// The court column BirJogiSzemelyID resolves through
									// JogiSzemely entries.
									if (ioku.TableName.Equals("JogiSzemely") && ioku.OldID.Equals(item["BirJogiSzemelyID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["BirJogiSzemelyID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllEloirasPlusInfo JogiSzemelyID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllEloirasPlusInfo.Rows)*/
							string EllEloirasPlusInfo_key = "FelvetelID,EloirasDatum,BirJogiSzemelyID,BirIteletSzam,BirDatum,BirJogeros,HatUgyiratszam,HatDatum\r\n                                HatJogeros,HatTipus,BirOsszeg,ElsoEgyedi";
							transportData(con, EllEloirasPlusInfo, "EllEloirasPlusInfo", EllEloirasPlusInfo_key, null, null, false);

						}/*if (EllEloirasPlusInfo != null && EllEloirasPlusInfo.Rows.Count > 0)*/
						/*EllSzunetPlusInfo*/
						queryCommand = string.Format("SELECT * FROM EllSzunetPlusInfo WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Extra suspension data (EllSzunetPlusInfo) is likewise read by FelvetelID
						// alone, with only that column remapped.
						System.Data.DataTable EllSzunetPlusInfo = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllSzunetPlusInfo != null && EllSzunetPlusInfo.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllSzunetPlusInfo.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllEloirasPlusInfo FelvetelID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllSzunetPlusInfo.Rows)*/
							string EllSzunetPlusInfo_key = "FelvetelID,SzunetKezdete,HatTipusKezdete,HatTipusVege,MegszHatDatum,MegszHatJogero,SzunetVisszaOsszeg\r\n                                SzunetOka,ElrendelesTip,VisszaHatSzam,VisszaDatum,VisszaJogero,TovabbHatSzam,TovabbDatum,TovabbJogero,VisszaHatTipus\r\n                                TovabbHatTipus";
							transportData(con, EllSzunetPlusInfo, "EllSzunetPlusInfo", EllSzunetPlusInfo_key, null, null, false);
						}/*if (EllSzunetPlusInfo != null && EllSzunetPlusInfo.Rows.Count > 0)*/
						/*EllRSzSParameter*/
						queryCommand = string.Format("SELECT * FROM EllRSzSParameter WHERE EllFelvetelID IN ({0})", atvett_IDS.Substring(1));
						// This table stores the benefit link in EllFelvetelID, so both the filter
						// and the remap below use that column name while matching EllFelvetel
						// entries.
						System.Data.DataTable EllRSzSParameter = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllRSzSParameter != null && EllRSzSParameter.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllRSzSParameter.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["EllFelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["EllFelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter FelvetelID hiba!");
										}
									}
									// KerelemID is matched against EllKerelem entries.
									if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["KerelemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter KerelemID hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllRSzSParameter.Rows)*/
							string EllRSzSParameter_key = "EllFelvetelID,KerelemID,Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar,Handle";
							// EllRSzSParameterID is the ID column, and the last argument is true,
							// as for payments.
							transportData(con, EllRSzSParameter, "EllRSzSParameter", EllRSzSParameter_key, "EllRSzSParameterID", "Ellátás paraméter", true);
						}/*if (EllRSzSParameter != null && EllRSzSParameter.Rows.Count > 0)*/
						/*EllRSZSUgyfelParam*/
						queryCommand = string.Format("SELECT * FROM EllRSZSUgyfelParam WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Per-person parameter rows (EllRSZSUgyfelParam) are read by FelvetelID.
						System.Data.DataTable EllRSZSUgyfelParam = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (EllRSZSUgyfelParam != null && EllRSZSUgyfelParam.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in EllRSZSUgyfelParam.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter FelvetelID hiba!");
										}
									}
									if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["KerelemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter KerelemID hiba!");
										}
									}
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UgyfelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UgyfelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter ügyfél hiba!");
										}
									}
									// RokoniAgID is matched against SzeRokoniAg entries, as on the
									// benefit row.
									if (ioku.TableName.Equals("SzeRokoniAg") && ioku.OldID.Equals(item["RokoniAgID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["RokoniAgID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("EllRSzSParameter rokoni ág hiba!");
										}
									}
								}
							}/*foreach (System.Data.DataRow item in EllRSZSUgyfelParam.Rows)*/
							string EllRSZSUgyfelParam_key = "UgyfelID,RokoniagID,FelvetelID,KerelemID,EloirasDatum,Fogyegyseg,Fogyatekos,Fogytam,Csaladfo,Kiskoru,Egyedulallo,Jovedelem";
							// ID is the ID column, and the last argument is true.
							transportData(con, EllRSZSUgyfelParam, "EllRSZSUgyfelParam", EllRSZSUgyfelParam_key, "ID", "Ellátás együttlakók", true);
						}/*if (EllRSZSUgyfelParam != null && EllRSZSUgyfelParam.Rows.Count > 0)*/
						/*SzeUgyfelJov*/
						queryCommand = string.Format("SELECT * FROM SzeUgyfelJov WHERE FelvetelID IN ({0})", atvett_IDS.Substring(1));
						// Income rows (SzeUgyfelJov) linked to the copied benefits are read
						// through cone.
						System.Data.DataTable SzeUgyfelJov = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cone, queryCommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));
						if (SzeUgyfelJov != null && SzeUgyfelJov.Rows.Count > 0)
						{
							foreach (System.Data.DataRow sor in SzeUgyfelJov.Rows)
							{
								RegiSor item = new RegiSor(sor);
								/*Itt fel kell cserélni az ID-ket*/
								foreach (KeyAndTableName ioku in adatok.KeyAndTableNames)
								{
									if (ioku.TableName.Equals("EllFelvetel") && ioku.OldID.Equals(item["FelvetelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["FelvetelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("SzeUgyfelJov FelvetelID hiba!");
										}
									}
									if (ioku.TableName.Equals("EllKerelem") && ioku.OldID.Equals(item["KerelemID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["KerelemID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("SzeUgyfelJov KerelemID hiba!");
										}
									}
									// The household member UgyfelID resolves through SzeUgyfel
									// entries, together with FelvetelID and KerelemID.
									if (ioku.TableName.Equals("SzeUgyfel") && ioku.OldID.Equals(item["UgyfelID"].ToString()))
									{
										if (!string.IsNullOrEmpty(ioku.Value))
										{
											item["UgyfelID"] = ioku.Value;
										}
										else
										{
											throw new System.Exception("SzeUgyfelJov ügyfél hiba!");
										}
									}
									// Clears the link to a repayment record, although the column
									// stays in the list. It sits inside the entry loop, so it
									// takes effect whenever KeyAndTableNames has at least one
									// entry, once per entry.
									item["VisszafizetendoID"] = DBNull.Value;
								}
							}/*foreach (System.Data.DataRow item in SzeUgyfelJov.Rows)*/
							string SzeUgyfelJov_key = "KerelemID,FelvetelID,IsFamily,UgyfelID,JoinType,JoinDate,Income,IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeOther,IncomeAutonomy,Handle,VisszafizetendoID";
							// ID is the ID column, and the last argument is true. This is the last
							// table copied for the benefits.
							transportData(con, SzeUgyfelJov, "SzeUgyfelJov", SzeUgyfelJov_key, "ID", "Ellátás ügyfél jövedelem", true);
						}/*if (SzeUgyfelJov != null && SzeUgyfelJov.Rows.Count > 0)*/
					}/*if (atvett_IDS.Length > 0)*/
				}/*if (atvett != null && atvett.Rows.Count > 0)*/
			}/*using (System.Data.SqlClient.SqlConnection cone = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))*/
		}

		/// <summary>
		/// Reads return the values the row held when it was wrapped; writes go to the row itself.
		/// </summary>
		private sealed class RegiSor
		{
			/// <summary>
			/// The live row. All writes land here, so the DataTable that owns it, which is
			/// adatok.Ellatas for benefit rows, sees the remapped values.
			/// </summary>
			private readonly System.Data.DataRow sor;
			/// <summary>
			/// Snapshot of all column values taken once at construction; later writes to the row do
			/// not change it. Example: entries (SzeUgyfel, 5, "12") and then (SzeUgyfel, 12, "30").
			/// Read from the live row, UgyfelID 5 would become 12 and then 30 in the same loop;
			/// read from here, both checks see 5 and the column ends as 12.
			/// </summary>
			private readonly object[] regi;

			/// <summary>
			/// Must be built before the first write to the row, otherwise the snapshot would
			/// already hold rewritten values.
			/// </summary>
			public RegiSor(System.Data.DataRow sor)
			{
				// Keeps the row itself so that the setter writes back to it.
				this.sor = sor;
				// ItemArray returns a new array, so this keeps its own copy of the values.
				this.regi = sor.ItemArray;
			}

			/// <summary>
			/// Indexed by column name. Reads and writes see different data once anything has been
			/// written.
			/// </summary>
			public object this[string oszlop]
			{
				// Turns the name into the column's ordinal and reads the snapshot. A name missing
				// from the table makes the column lookup return null, and reading Ordinal then
				// throws. Null cells come back as DBNull.Value.
				get { return regi[sor.Table.Columns[oszlop].Ordinal]; }
				// Writes through the DataRow's own indexer, so column type conversion and its
				// errors apply as for any direct assignment.
				set { sor[oszlop] = value; }
			}
		}
	}
}
