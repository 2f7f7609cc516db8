/*
 * Places level objects such as pickups, help boxes, characters, checkpoints, foreground scrolls,
 * moving platforms, floors, ceilings, walls and sized platforms by reusing entries from per-type
 * static_ pools. Each Add method uses the current count of its dinamic_ list as the slot index. It
 * checks that slot against a MAX_ constant, grows the matching static_ pool when the slot is past
 * its end, and appends that pooled object to the dinamic_ list. It then moves the position right
 * by horizontalLimit.X and turns degree rotations into negated radians. Every object goes into
 * listaObjetosBackLight, and depending on type also into the physics-wall, scene-bounds, platform,
 * pickup or update lists.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        #region ADDs

        /// <summary>
        /// Takes the next pooled pickup, sets its type, position and rotation, and activates it.
        /// When lighting is requested it also sets its scale and attaches a light. It then adds the
        /// pickup to the externally visible activated-pickups list and to the update list. sca is
        /// not read here.
        /// </summary>
        protected void AddItemParaRecoger(cItemParaRecoger.cTipo tipo, Vector2 pos, Vector2 sca, float rot, bool itemWithIlumination)
        {
            // The slot index is the count of pickups already placed, so the first call uses pool
            // entry 0 and the n-th call uses entry n-1.
            int i = dinamic_listaItemsParaRecoger.Count;
            // The check uses i + 1 >= MAX, so it fires when MAX-1 pickups are already present. For
            // example, with a limit of 10 it fires on the call where the count is 9, so only 9
            // pickups pass the check.
            if (i + 1 >= MAX_ITEMS_PARA_RECOGER)
                cFunctions.LanzarExcepcion("MAX_ITEMS_PARA_RECOGER es " + MAX_ITEMS_PARA_RECOGER + " > " + i + " en nivel global " + index);

            // The next line reads static_listaItemsParaRecoger[i], so the pool must hold at least
            // i+1 entries once this call returns.
            if (i + 1 > static_listaItemsParaRecoger.Count)
                CrearNuevoItemParaRecoger();

            // The same object reference now sits in both the pool and the level's active list, and
            // the later lines set it up through the active list.
            this.dinamic_listaItemsParaRecoger.Add(static_listaItemsParaRecoger[i]);
            dinamic_listaItemsParaRecoger[i].SetTipo(tipo);
            // Adds the level's horizontal offset to the X coordinate only. For example, pos (100,
            // 50) with horizontalLimit.X = 2000 gives (2100, 50).
            this.dinamic_listaItemsParaRecoger[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            // Editor angles are in degrees and are negated before conversion. For example, rot =
            // 90 gives -π/2 ≈ -1.571 radians.
            this.dinamic_listaItemsParaRecoger[i].PlaneRotation = MathHelper.ToRadians(-rot);
            dinamic_listaItemsParaRecoger[i].Activar();
            listaObjetosBackLight.Add(dinamic_listaItemsParaRecoger[i]);

            // Only the simple and recarga types have a case here. Any other type gets no scale
            // change and no light, even when itemWithIlumination is true.
            if (itemWithIlumination)
            {
                switch (tipo)
                {
                    case cItemParaRecoger.cTipo.simple:
                        dinamic_listaItemsParaRecoger[i].Scale2D = 90f * Vector2.One;
                        // The second-to-last argument is 22 * (0.5 + 0.5 * r) with r from
                        // NextDouble in [0, 1), so each pickup gets its own value in [11, 22). For
                        // example, r = 0.4 gives 15.4.
                        dBaseExtendida.ActivarLuz(dinamic_listaItemsParaRecoger[i], 220f * Vector2.One, 220f * Vector2.One, Vector2.Zero,
                            Color.Yellow, "2", 0.7f, 1f, 999999, 22 * (0.5f + 0.5f * (float)(dBase.Random.NextDouble())),
                            true);

                        break;

                    case cItemParaRecoger.cTipo.recarga:
                        // The recarga type gets a larger sprite (130 instead of 90) and a larger
                        // light (310 instead of 220) than the simple type.
                        dinamic_listaItemsParaRecoger[i].Scale2D = 130f * Vector2.One;
                        dBaseExtendida.ActivarLuz(dinamic_listaItemsParaRecoger[i], 310f * Vector2.One, 310f * Vector2.One, Vector2.Zero,
                            Color.OrangeRed, "2", 0.7f, 1f, 999999, 22 * (0.5f + 0.5f * (float)(dBase.Random.NextDouble())),
                            true);

                        break;
                }
            }

            // This registration comes after the light setup, so the shared list receives the
            // pickup already lit.
            this.dBaseExtendida.ListaItemsParaRecogerActivadosExterior.Add(this.dinamic_listaItemsParaRecoger[i]);
            dinamic_listaItemsParaRecoger[i].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Takes the next pooled help box, places it and sets its visibility. It reads the help
        /// index to trigger from secName, optionally attaches a white light, and adds the box to
        /// the backlight and update lists.
        /// </summary>
        protected void AddCajaAyuda(Vector2 pos, string secName, bool invisible, bool itemWithIlumination)
        {
            int i = dinamic_listaCajasAyuda.Count;
            // The limit is MAX_CAJAS_AYUDA, 130, so at most 129 help boxes can exist per level.
            if (i + 1 >= MAX_CAJAS_AYUDA)
                cFunctions.LanzarExcepcion("MAX_CAJAS_AYUDA es " + MAX_CAJAS_AYUDA + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaCajasAyuda.Count)
                CrearNuevaCajaAyuda();

            this.dinamic_listaCajasAyuda.Add(static_listaCajasAyuda[i]);
            this.dinamic_listaCajasAyuda[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            // basePosition gets the same offset position as Position2D, so both start equal.
            this.dinamic_listaCajasAyuda[i].basePosition = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaCajasAyuda[i].Invisible = invisible;

            // int.Parse throws on null, empty, non-numeric or out-of-range text, and any such
            // failure is passed to LanzarExcepcion. The box has already been added to
            // dinamic_listaCajasAyuda and positioned before this parse runs.
            try
            {
                this.dinamic_listaCajasAyuda[i].IndiceAyudaAActivar = int.Parse(secName);
            }
            catch
            {
                cFunctions.LanzarExcepcion("NO HAY INDICE DE AYUDA DEFINIDO PARA LA CAJA DE AYUDA -> " + i + " en nivel global " + index);
            }



            if (itemWithIlumination)
            {
                // The light sizes and the random value in [11, 22) match the simple pickup case;
                // only the colour is different.
                dBaseExtendida.ActivarLuz(dinamic_listaCajasAyuda[i], 220f * Vector2.One, 220f * Vector2.One, Vector2.Zero,
                    Color.White, "2", 0.7f, 1f, 999999, 22 * (0.5f + 0.5f * (float)(dBase.Random.NextDouble())),
                    true);
            }

            listaObjetosBackLight.Add(dinamic_listaCajasAyuda[i]);
            dinamic_listaCajasAyuda[i].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Takes the next pooled character, places it, and picks a mirrored or normal idle texture.
        /// It reads the story index to trigger from secName, optionally attaches a white light, and
        /// adds the character to the backlight and update lists.
        /// </summary>
        protected void AddPersonajeFant(Vector2 pos, string secName, bool itemWithIlumination, bool espejo)
        {
            int i = dinamic_listaPersonajesFant.Count;
            if (i + 1 >= MAX_PERSONAJES_FANT)
                cFunctions.LanzarExcepcion("MAX_PERSONAJES_FANT es " + MAX_PERSONAJES_FANT + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPersonajesFant.Count)
                CrearNuevoPersonajeFant();

            this.dinamic_listaPersonajesFant.Add(static_listaPersonajesFant[i]);
            this.dinamic_listaPersonajesFant[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaPersonajesFant[i].basePosition = pos + this.horizontalLimit.X * new Vector2(1, 0);

            // espejo only chooses between the two texture names; both calls pass the same second
            // argument, 14.
            if (espejo)
                dinamic_listaPersonajesFant[i].SetBaseTextureName("finv_parado_buclePrincipal", 14);
            else
                dinamic_listaPersonajesFant[i].SetBaseTextureName("f_parado_buclePrincipal", 14);


            // Like the help-box index, any text that int.Parse rejects, including null or empty,
            // goes to LanzarExcepcion after the character is already in the active list.
            try
            {
                this.dinamic_listaPersonajesFant[i].IndiceHistoriaAActivar = int.Parse(secName);
            }
            catch
            {
                cFunctions.LanzarExcepcion("NO HAY INDICE DE HISTORIA DEFINIDO PARA EL PERSONAJE FANT-> " + i + " en nivel global " + index);
            }


            if (itemWithIlumination)
            {
                dBaseExtendida.ActivarLuz(dinamic_listaPersonajesFant[i], 220f * Vector2.One, 220f * Vector2.One, Vector2.Zero,
                        Color.White, "2", 0.7f, 1f, 999999, 22 * (0.5f + 0.5f * (float)(dBase.Random.NextDouble())),
                        true);

            }

            listaObjetosBackLight.Add(dinamic_listaPersonajesFant[i]);
            dinamic_listaPersonajesFant[i].MetermeEnListaParaUpdatear();
        }


        
        /// <summary>
        /// Takes the next pooled checkpoint, applies the offset position and the negated-radian
        /// rotation, and adds it to the backlight and update lists. sca is not read here.
        /// </summary>
        protected void AddCheckpoint(Vector2 pos, Vector2 sca, float rot)
        {
            int i = dinamic_listaCheckpoints.Count;
            if (i + 1 >= MAX_CHECKPOINTS)
                cFunctions.LanzarExcepcion("MAX_CHECKPOINTS es " + MAX_CHECKPOINTS + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaCheckpoints.Count)
                CrearNuevoCheckpoint();

            this.dinamic_listaCheckpoints.Add(static_listaCheckpoints[i]);
            this.dinamic_listaCheckpoints[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            dinamic_listaCheckpoints[i].PlaneRotation = MathHelper.ToRadians(-rot);
            listaObjetosBackLight.Add(dinamic_listaCheckpoints[i]);
            dinamic_listaCheckpoints[i].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Takes the next pooled foreground scroll, marks it as drawn in front, and sets its
        /// texture, position, base position, scale and rotation. It then adds it to the backlight
        /// and update lists.
        /// </summary>
        protected void AddScrollPorDelante(string textureName, Vector2 pos, Vector2 sca, float rot)
        {
            int i = dinamic_listaScrollsEnPrimerPlano.Count;
            if (i + 1 >= MAX_SCROLLS_PRIMER_PLANO)
                cFunctions.LanzarExcepcion("MAX_SCROLLS_PRIMER_PLANO es " + MAX_SCROLLS_PRIMER_PLANO + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaScrollsEnPrimerPlano.Count)
                CrearNuevoScrollPorDelante();

            this.dinamic_listaScrollsEnPrimerPlano.Add(static_listaScrollsEnPrimerPlano[i]);

            // The type is set before the texture and position, so those later values are applied
            // after SetTipo rather than before it.
            dinamic_listaScrollsEnPrimerPlano[i].SetTipo(cFondoScrollVertical.cTipo.porDelante, "");

            // The texture name is prefixed with the lp field, as with normal-material platforms.
            this.dinamic_listaScrollsEnPrimerPlano[i].TextureNameWithManualSufix(lp + textureName);
            this.dinamic_listaScrollsEnPrimerPlano[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaScrollsEnPrimerPlano[i].posBase = pos + this.horizontalLimit.X * new Vector2(1, 0);

            // sca is a multiplier of 512 units. For example, sca (1, 0.5) gives Scale2D (512,
            // 256).
            this.dinamic_listaScrollsEnPrimerPlano[i].Scale2D = 512 * sca;
            dinamic_listaScrollsEnPrimerPlano[i].PlaneRotation = MathHelper.ToRadians(-rot);
            // With this flag set, the scroll is configured to hide when the player character is
            // behind it.
            dinamic_listaScrollsEnPrimerPlano[i].OcultarSiPersonajeDetras = true;

            listaObjetosBackLight.Add(dinamic_listaScrollsEnPrimerPlano[i]);
            dinamic_listaScrollsEnPrimerPlano[i].MetermeEnListaParaUpdatear();
        }





        /// <summary>
        /// Sets up a moving platform whose motion is described by the parameters string. It gives
        /// the platform a physics body flagged as a moving platform and registers it as a level
        /// wall, a backlit object and an updated object.
        /// </summary>
        protected void AddPlataformaMovil(Vector2 pos, cPlataformaMovil.cTipo tipo, string parameters)
        {
            int i = dinamic_listaPlataformasMoviles.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_MOVILES)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_MOVILES es " + MAX_PLATAFORMAS_ADAPTADAS_MOVILES + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformasMoviles.Count)
                CrearNuevaPlataformaMovil();

            this.dinamic_listaPlataformasMoviles.Add(static_listaPlataformasMoviles[i]);
            // The texture is always lp + "plataforma_250_125", whatever the type.
            this.dinamic_listaPlataformasMoviles[i].TextureNameWithManualSufix(lp + "plataforma_250_125");
            this.dinamic_listaPlataformasMoviles[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);

            // SetFlotante(false) runs before SetParameters, and both receive the raw pos, without
            // the horizontalLimit.X offset that Position2D received.
            this.dinamic_listaPlataformasMoviles[i].SetFlotante(false, pos);
            this.dinamic_listaPlataformasMoviles[i].SetParameters(tipo, pos, parameters);
                
            // The Body flags are set after ActivateFisica2D, so they are written to the body that
            // exists once physics is active.
            this.dinamic_listaPlataformasMoviles[i].ActivateFisica2D();
            this.dinamic_listaPlataformasMoviles[i].Body.EsPlataforma = true;
            this.dinamic_listaPlataformasMoviles[i].Body.EsPlataformaMovil = true;

            // Being in ListaMurosFisicosDelNivel makes the platform part of the level's physical
            // walls, alongside floors and sized platforms.
            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasMoviles[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasMoviles[i]);
            dinamic_listaPlataformasMoviles[i].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Same steps as AddPlataformaMovil, except that the motion comes from a preset enum passed
        /// to SetTipoPrefija instead of a parameters string.
        /// </summary>
        protected void AddPlataformaMovilPrefija(Vector2 pos, cPlataformaMovil.cTipo tipo, cPlataformaMovil.cTipoPrefija tipoPrefija)
        {
            int i = dinamic_listaPlataformasMoviles.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_MOVILES)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_MOVILES es " + MAX_PLATAFORMAS_ADAPTADAS_MOVILES + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformasMoviles.Count)
                CrearNuevaPlataformaMovil();

            this.dinamic_listaPlataformasMoviles.Add(static_listaPlataformasMoviles[i]);
            this.dinamic_listaPlataformasMoviles[i].TextureNameWithManualSufix(lp + "plataforma_250_125");
            this.dinamic_listaPlataformasMoviles[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);

            // As in AddPlataformaMovil, SetFlotante and SetTipoPrefija get the unshifted pos while
            // Position2D gets the offset one.
            this.dinamic_listaPlataformasMoviles[i].SetFlotante(false, pos);
            this.dinamic_listaPlataformasMoviles[i].SetTipoPrefija(tipo, pos, tipoPrefija);

            this.dinamic_listaPlataformasMoviles[i].ActivateFisica2D();
            this.dinamic_listaPlataformasMoviles[i].Body.EsPlataforma = true;
            this.dinamic_listaPlataformasMoviles[i].Body.EsPlataformaMovil = true;

            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasMoviles[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasMoviles[i]);
            dinamic_listaPlataformasMoviles[i].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Sets up a floating platform: SetFlotante(true, pos) is the only setup call after
        /// placement, and neither SetParameters nor SetTipoPrefija is called.
        /// </summary>
        protected void AddPlataformaMovilFlotante(Vector2 pos, cPlataformaMovil.cTipo tipo)
        {
            int i = dinamic_listaPlataformasMoviles.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_MOVILES)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_MOVILES es " + MAX_PLATAFORMAS_ADAPTADAS_MOVILES + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformasMoviles.Count)
                CrearNuevaPlataformaMovil();

            this.dinamic_listaPlataformasMoviles.Add(static_listaPlataformasMoviles[i]);
            this.dinamic_listaPlataformasMoviles[i].TextureNameWithManualSufix(lp + "plataforma_250_125");
            this.dinamic_listaPlataformasMoviles[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaPlataformasMoviles[i].SetFlotante(true, pos);
            // Unlike the other two moving-platform methods, this one does not set EsPlataforma or
            // EsPlataformaMovil on the body after activating physics.
            this.dinamic_listaPlataformasMoviles[i].ActivateFisica2D();


            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasMoviles[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasMoviles[i]);
            dinamic_listaPlataformasMoviles[i].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Takes the next pooled floor, sets its texture and position, activates physics with the
        /// given friction, and registers it for scene bounds, physical walls and backlighting. It
        /// is not added to the update list.
        /// </summary>
        protected void AddSuelo(string textureName, Vector2 pos, float friccion)
        {
            int i = dinamic_listaSuelos.Count;
            if (i + 1 >= MAX_SUELOS)
                cFunctions.LanzarExcepcion("MAX_SUELOS es " + MAX_SUELOS + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaSuelos.Count)
                CrearNuevoSueloEstatico();

            this.dinamic_listaSuelos.Add(static_listaSuelos[i]);
            this.dinamic_listaSuelos[i].TextureNameWithManualSufix(lp + textureName);

            this.dinamic_listaSuelos[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);

            this.dinamic_listaSuelos[i].ActivateFisica2D();
            // Friction is written after ActivateFisica2D, so it goes onto the body created or
            // enabled by that call.
            this.dinamic_listaSuelos[i].Body.Friccion = friccion;

            // Floors, ceilings and walls go into this list, which the scene-bounds calculation
            // reads; sized and moving platforms do not.
            listaMurosTotalParaCalcularLimitesEscenario.Add(dinamic_listaSuelos[i]);
            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaSuelos[i]);
            listaObjetosBackLight.Add(dinamic_listaSuelos[i]);
        }


        /// <summary>
        /// Takes the next pooled ceiling, gives it texture lp + "techo", places it and activates
        /// physics. It is added to the scene-bounds and backlight lists but not to
        /// ListaMurosFisicosDelNivel or the update list.
        /// </summary>
        protected void AddTecho(string textureName, Vector2 pos)
        {
            int i = dinamic_listaTechos.Count;
            if (i + 1 >= MAX_TECHOS)
                cFunctions.LanzarExcepcion("MAX_TECHOS es " + MAX_TECHOS + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaTechos.Count)
                CrearNuevoTechoEstatico();

            this.dinamic_listaTechos.Add(static_listaTechos[i]);
            dinamic_listaTechos[i].TextureNameWithManualSufix(lp + "techo");

            this.dinamic_listaTechos[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            dinamic_listaTechos[i].ActivateFisica2D();

            listaMurosTotalParaCalcularLimitesEscenario.Add(dinamic_listaTechos[i]);
            listaObjetosBackLight.Add(dinamic_listaTechos[i]);
        }


        /// <summary>
        /// Takes the next pooled wall, gives it texture lp + "pared", places it and activates
        /// physics. Like ceilings, it is added to the scene-bounds and backlight lists but not to
        /// ListaMurosFisicosDelNivel or the update list.
        /// </summary>
        protected void AddPared(string textureName, Vector2 pos)
        {
            int i = dinamic_listaParedes.Count;
            if (i + 1 >= MAX_PAREDES)
                cFunctions.LanzarExcepcion("MAX_PAREDES es " + MAX_PAREDES + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaParedes.Count)
                CrearNuevaParedEstatica();

            this.dinamic_listaParedes.Add(static_listaParedes[i]);
            dinamic_listaParedes[i].TextureNameWithManualSufix(lp + "pared");

            this.dinamic_listaParedes[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            dinamic_listaParedes[i].ActivateFisica2D();


            listaMurosTotalParaCalcularLimitesEscenario.Add(dinamic_listaParedes[i]);
            listaObjetosBackLight.Add(dinamic_listaParedes[i]);
        }

        /// <summary>
        /// Takes the next pooled 250x125 platform and picks its texture by material. It then places
        /// and rotates it, activates physics with the given friction, and registers it as a
        /// physical wall, a platform and a backlit object.
        /// </summary>
        protected void AddPlataformaAdaptada_250_125(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int i = dinamic_listaPlataformasAdaptadas_250_125.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_250_125)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_250_125 es " + MAX_PLATAFORMAS_ADAPTADAS_250_125 + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformas_250_125.Count)
                CrearNuevaPlataformaAdaptada_250_125();

            this.dinamic_listaPlataformasAdaptadas_250_125.Add(static_listaPlataformas_250_125[i]);

            // Only the normal material prefixes its texture name with lp; the ice and earth names
            // are passed unprefixed. A material with no case leaves the pooled object's previous
            // texture in place.
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal:
                    this.dinamic_listaPlataformasAdaptadas_250_125[i].TextureNameWithManualSufix(lp + "plataforma_250_125");
                    break;

                case cTipoMaterialPlataforma.hielo:
                    this.dinamic_listaPlataformasAdaptadas_250_125[i].TextureNameWithManualSufix("plataformaHielo_250_125");
                    break;

                case cTipoMaterialPlataforma.tierra:
                    this.dinamic_listaPlataformasAdaptadas_250_125[i].TextureNameWithManualSufix("plataformaTierra_250_125");
                    break;
            }

            this.dinamic_listaPlataformasAdaptadas_250_125[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            // Body.Rotation is written before ActivateFisica2D, so the pooled object must already
            // have a Body at this point. For example, itemRotationInDegrees = 45 gives -π/4 ≈
            // -0.785 radians.
            this.dinamic_listaPlataformasAdaptadas_250_125[i].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            this.dinamic_listaPlataformasAdaptadas_250_125[i].ActivateFisica2D();
            // Friction is set after physics activation, as in AddSuelo.
            this.dinamic_listaPlataformasAdaptadas_250_125[i].Body.Friccion = friccion;

            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasAdaptadas_250_125[i]);


            // listaTotalPlataformas gathers platforms of all four sizes; moving platforms are not
            // added to it.
            this.listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_250_125[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_250_125[i]);
        }

        /// <summary>
        /// Same steps as the 250x125 version, but it uses the 500x125 pool, limit and textures.
        /// </summary>
        protected void AddPlataformaAdaptada_500_125(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int i = dinamic_listaPlataformasAdaptadas_500_125.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_500_125)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_500_125 es " + MAX_PLATAFORMAS_ADAPTADAS_500_125 + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformas_500_125.Count)
                CrearNuevaPlataformaAdaptada_500_125();

            this.dinamic_listaPlataformasAdaptadas_500_125.Add(static_listaPlataformas_500_125[i]);

            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal:
                    this.dinamic_listaPlataformasAdaptadas_500_125[i].TextureNameWithManualSufix(lp + "plataforma_500_125");
                    break;

                case cTipoMaterialPlataforma.hielo:
                    this.dinamic_listaPlataformasAdaptadas_500_125[i].TextureNameWithManualSufix("plataformaHielo_500_125");
                    break;

                case cTipoMaterialPlataforma.tierra:
                    this.dinamic_listaPlataformasAdaptadas_500_125[i].TextureNameWithManualSufix("plataformaTierra_500_125");
                    break;
            }

            this.dinamic_listaPlataformasAdaptadas_500_125[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaPlataformasAdaptadas_500_125[i].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            this.dinamic_listaPlataformasAdaptadas_500_125[i].ActivateFisica2D();
            this.dinamic_listaPlataformasAdaptadas_500_125[i].Body.Friccion = friccion;

            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasAdaptadas_500_125[i]);

            this.listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_500_125[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_500_125[i]);
        }

        /// <summary>
        /// Same steps as the 250x125 version, but it uses the 500x250 pool, limit and textures.
        /// </summary>
        protected void AddPlataformaAdaptada_500_250(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int i = dinamic_listaPlataformasAdaptadas_500_250.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_500_250)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_500_250 es " + MAX_PLATAFORMAS_ADAPTADAS_500_250 + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformas_500_250.Count)
                CrearNuevaPlataformaAdaptada_500_250();

            this.dinamic_listaPlataformasAdaptadas_500_250.Add(static_listaPlataformas_500_250[i]);

            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal:
                    this.dinamic_listaPlataformasAdaptadas_500_250[i].TextureNameWithManualSufix(lp + "plataforma_500_250");
                    break;

                case cTipoMaterialPlataforma.hielo:
                    this.dinamic_listaPlataformasAdaptadas_500_250[i].TextureNameWithManualSufix("plataformaHielo_500_250");
                    break;

                case cTipoMaterialPlataforma.tierra:
                    this.dinamic_listaPlataformasAdaptadas_500_250[i].TextureNameWithManualSufix("plataformaTierra_500_250");
                    break;
            }

            this.dinamic_listaPlataformasAdaptadas_500_250[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaPlataformasAdaptadas_500_250[i].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            this.dinamic_listaPlataformasAdaptadas_500_250[i].ActivateFisica2D();
            this.dinamic_listaPlataformasAdaptadas_500_250[i].Body.Friccion = friccion;

            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasAdaptadas_500_250[i]);

            this.listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_500_250[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_500_250[i]);
        }


        /// <summary>
        /// Same steps as the 250x125 version, but it uses the 500x500 pool, limit and textures.
        /// </summary>
        protected void AddPlataformaAdaptada_500_500(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int i = dinamic_listaPlataformasAdaptadas_500_500.Count;
            if (i + 1 >= MAX_PLATAFORMAS_ADAPTADAS_500_500)
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_500_500 es " + MAX_PLATAFORMAS_ADAPTADAS_500_500 + " > " + i + " en nivel global " + index);

            if (i + 1 > static_listaPlataformas_500_500.Count)
                CrearNuevaPlataformaAdaptada_500_500();

            this.dinamic_listaPlataformasAdaptadas_500_500.Add(static_listaPlataformas_500_500[i]);

            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal:
                    this.dinamic_listaPlataformasAdaptadas_500_500[i].TextureNameWithManualSufix(lp + "plataforma_500_500");
                    break;

                case cTipoMaterialPlataforma.hielo:
                    this.dinamic_listaPlataformasAdaptadas_500_500[i].TextureNameWithManualSufix("plataformaHielo_500_500");
                    break;

                case cTipoMaterialPlataforma.tierra:
                    this.dinamic_listaPlataformasAdaptadas_500_500[i].TextureNameWithManualSufix("plataformaTierra_500_500");
                    break;
            }
            this.dinamic_listaPlataformasAdaptadas_500_500[i].Position2D = pos + this.horizontalLimit.X * new Vector2(1, 0);
            this.dinamic_listaPlataformasAdaptadas_500_500[i].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            this.dinamic_listaPlataformasAdaptadas_500_500[i].ActivateFisica2D();
            this.dinamic_listaPlataformasAdaptadas_500_500[i].Body.Friccion = friccion;

            this.dBaseExtendida.ListaMurosFisicosDelNivel.Add(this.dinamic_listaPlataformasAdaptadas_500_500[i]);

            this.listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_500_500[i]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_500_500[i]);
        }
        #endregion ADDs

    }
}
