/*
 * Level-building methods that place vertical barriers, scrolling backgrounds, darkening overlays,
 * light sprites, decorations, torches and lamps. Every method follows the same steps. The current
 * count of a dinamic_ list is the next slot, checked against a MAX_ constant. The matching static_
 * pool grows lazily, and the pooled object at that slot is taken and reconfigured: texture,
 * position shifted by horizontalLimit.X, rotation and scale. Most methods then add it to
 * listaObjetosBackLight and a depth or scroll list, and some attach a light through
 * dBaseExtendida. Because pooled objects are reused by later levels, every property a level needs
 * must be set on each add.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SistemaFenlerexNamespace
{   public partial class cNivelPlugemonGenerico 
    {
        #region CreateLevelMethods
        /// <summary>
        /// Places a plain vertical barrier by borrowing the pooled barrier at the next free slot.
        /// The pooled object may carry settings from a level that used this slot before, so it is
        /// configured again here.
        /// </summary>
        protected void AddBarreraVerticalManual(Vector2 pos)
        //las hacemos estaticas para multiples niveles
        {   int index = dinamic_listaBarrerasVerticales.Count;
            // The check fires when adding would bring the count up to MAX. For example, with
            // MAX_BARRERAS_VERTICALES 8 and 7 barriers placed, 7+1>=8 trips it, so a level keeps
            // at most MAX-1 barriers. The message includes this.index to identify the global
            // level.
            if (index + 1 >= MAX_BARRERAS_VERTICALES)
                cFunctions.LanzarExcepcion("MAX_BARRERAS_VERTICALES es " + MAX_BARRERAS_VERTICALES + " > " + index + " en nivel global " + this.index);

            // Grows the pool lazily. When the pool holds exactly index entries, one more is
            // created so the pool lookup below has an entry at index. A pool left larger by a
            // busier earlier level is simply reused.
            if (index + 1 > static_listaBarrerasVerticales.Count)
                CrearNuevaBarreraVerticalEstatica();

            // Entry index of the level list and entry index of the pool are the same object, which
            // keeps the two lists aligned for the next call.
            dinamic_listaBarrerasVerticales.Add(static_listaBarrerasVerticales[index]);
            // Level coordinates are shifted on X only. For example, pos (300,120) with
            // horizontalLimit.X 1000 becomes (1300,120).
            dinamic_listaBarrerasVerticales[index].Position2D = pos + new Vector2(horizontalLimit.X,0);
            // The position is assigned before ActivateFisica2D, so physics is switched on for a
            // barrier already at its level placement.
            dinamic_listaBarrerasVerticales[index].ActivateFisica2D();
            // Joins the back-light list together with the decorations and torches added by the
            // other methods.
            listaObjetosBackLight.Add(dinamic_listaBarrerasVerticales[index]);
            // Registration for updates comes last, after placement and physics are set.
            dinamic_listaBarrerasVerticales[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Same pooling and placement as AddBarreraVerticalManual. It also attaches a timer value
        /// through TieneTemporizadorAsociado before physics is activated.
        /// </summary>
        protected void AddBarreraVerticalTemporizada(Vector2 pos, float tiempoAsociado)
        //las hacemos estaticas para multiples niveles
        {   int index = dinamic_listaBarrerasVerticales.Count;
            // Same capacity rule against MAX_BARRERAS_VERTICALES as the manual variant.
            if (index + 1 >= MAX_BARRERAS_VERTICALES)
                cFunctions.LanzarExcepcion("MAX_BARRERAS_VERTICALES es " + MAX_BARRERAS_VERTICALES + " > " + index + " en nivel global " + this.index);

            if (index + 1 > static_listaBarrerasVerticales.Count)
                CrearNuevaBarreraVerticalEstatica();

            // Timed, manual and trigger barriers share one pool and one level list, so their slots
            // interleave in call order.
            dinamic_listaBarrerasVerticales.Add(static_listaBarrerasVerticales[index]);
            dinamic_listaBarrerasVerticales[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // tiempoAsociado is passed unchanged. The timer is attached after positioning and
            // before ActivateFisica2D.
            dinamic_listaBarrerasVerticales[index].TieneTemporizadorAsociado(tiempoAsociado);
                                                   dinamic_listaBarrerasVerticales[index].ActivateFisica2D();
            listaObjetosBackLight.Add(dinamic_listaBarrerasVerticales[index]);
            dinamic_listaBarrerasVerticales[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Barrier variant with an associated trigger. posTrigger reaches TieneTriggerAsociado
        /// exactly as given, while only pos receives the horizontalLimit.X shift.
        /// </summary>
        protected void AddBarreraVerticalConTrigger(Vector2 pos, Vector2 posTrigger, float gradosTrigger, float tiempoTrigger, cTrigger.cTipo tipoTrigger)
        //las hacemos estaticas para multiples niveles
        {   int index = dinamic_listaBarrerasVerticales.Count;
            // Capacity check, shared with the other barrier methods because they draw on the same
            // list.
            if (index + 1 >= MAX_BARRERAS_VERTICALES)
                cFunctions.LanzarExcepcion("MAX_BARRERAS_VERTICALES es " + MAX_BARRERAS_VERTICALES + " > " + index + " en nivel global " + this.index);

            if (index + 1 > static_listaBarrerasVerticales.Count)
                CrearNuevaBarreraVerticalEstatica();

            // Takes the pooled barrier at the aligned slot, as in the other barrier methods.
            dinamic_listaBarrerasVerticales.Add(static_listaBarrerasVerticales[index]);
            dinamic_listaBarrerasVerticales[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Angle, time and type go to the barrier in one call. The Tipo assignment below reads
            // TriggerAsociado, so this call has to come first.
            dinamic_listaBarrerasVerticales[index].TieneTriggerAsociado(posTrigger, gradosTrigger, tiempoTrigger, tipoTrigger);
            dinamic_listaBarrerasVerticales[index].ActivateFisica2D();
            // Tipo is assigned again after ActivateFisica2D, so the trigger ends with tipoTrigger
            // whatever the previous calls left there.
            dinamic_listaBarrerasVerticales[index].TriggerAsociado.Tipo = tipoTrigger;
            listaObjetosBackLight.Add(dinamic_listaBarrerasVerticales[index]);
            dinamic_listaBarrerasVerticales[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Places a vertical scrolling background from the scroll pool and sorts it into a draw
        /// list. The list depends on whether it sits behind the sun and on its tipo.
        /// </summary>
        protected void AddScroll(cFondoScrollVertical.cTipo tipo, Vector2 pos, Vector2 sca, bool detrasDeSol)//detrasDeSol
        //las hacemos estaticas para multiples niveles
        { int index = dinamic_listaScrolls.Count;
            // Same capacity rule as the other pools. With MAX_SCROLLS 5, the add at index 4 trips
            // the check, so at most four scrolls fit per level.
            if (index + 1 >= MAX_SCROLLS)
                cFunctions.LanzarExcepcion("MAX_SCROLLS es " + MAX_SCROLLS + " > " + index + " en nivel global " + this.index);


            // Creates a pooled scroll only when the pool has no entry at index yet.
            if (index + 1 > static_listaScrolls.Count)
                CrearNuevoScroll();

            dinamic_listaScrolls.Add(static_listaScrolls[index]);
            // SetTipo receives the type along with lp. It runs before placement and scale, so the
            // reused scroll is retyped first.
            dinamic_listaScrolls[index].SetTipo(tipo, lp);
            dinamic_listaScrolls[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // posBase gets the same shifted value as Position2D, so both start equal at the level
            // placement.
            dinamic_listaScrolls[index].posBase = pos + new Vector2(horizontalLimit.X, 0);
            // Scale is taken as given, not multiplied by a texture size as in most decorations.
            dinamic_listaScrolls[index].Scale2D = sca;
            // With detrasDeSol false, every tipo goes to listaScrollsGenericosDelanteDeSol. With
            // true, the switch picks a list per tipo, and porDelante still lands in the
            // front-of-sun list.
            if (detrasDeSol)
                switch (tipo)
                {
                    case cFondoScrollVertical.cTipo.s1:
                        this.listaScrollsS1DetrasDeSol.Add(dinamic_listaScrolls[index]);
                        break;
                    case cFondoScrollVertical.cTipo.s2:
                        this.listaScrollsS2DetrasDeSol.Add(dinamic_listaScrolls[index]);
                        break;
                    case cFondoScrollVertical.cTipo.s3:
                        this.listaScrollsS3DetrasDeSol.Add(dinamic_listaScrolls[index]);
                        break;
                    case cFondoScrollVertical.cTipo.s4:
                        this.listaScrollsS3DetrasDeSol.Add(dinamic_listaScrolls[index]);
                        break;
                    case cFondoScrollVertical.cTipo.porDelante:
                        this.listaScrollsGenericosDelanteDeSol.Add(dinamic_listaScrolls[index]);
                        // A tipo that matches no case leaves the scroll in no draw list, though it
                        // stays in dinamic_listaScrolls.
                        break;

                }
            else
                listaScrollsGenericosDelanteDeSol.Add(dinamic_listaScrolls[index]);
        }


        /// <summary>
        /// Places a darkening overlay from its pool, giving it a texture, a shifted position, a
        /// rotation and a texture-sized scale. Here it is only stored in
        /// dinamic_listaOscurecedores.
        /// </summary>
        protected void AddOscurecedor(String textureName, Vector2 pos, Vector2 sca, float rot, int IndiceOscilacion, String secName)
        //las hacemos estaticas para multiples niveles
        { int index = dinamic_listaOscurecedores.Count;
            // Capacity check against MAX_OSCURECEDORES, with the same MAX-1 limit as the other
            // pools.
            if (index + 1 >= MAX_OSCURECEDORES)
                cFunctions.LanzarExcepcion("MAX_OSCURECEDORES es " + MAX_OSCURECEDORES + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaOscurecedores.Count)
                CrearNuevoOscurecedor();

            // Takes the pooled overlay at the aligned slot before configuring it.
            dinamic_listaOscurecedores.Add(static_listaOscurecedores[index]);
            dinamic_listaOscurecedores[index].TextureNameWithManualSufix(textureName);
            dinamic_listaOscurecedores[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Rotation arrives in degrees and is negated before conversion. For example, rot 90
            // becomes about -1.5708 radians.
            dinamic_listaOscurecedores[index].PlaneRotation = MathHelper.ToRadians(-rot);
            // The final size is the size from cFunctions.GetTextureSize times sca, so sca is a
            // relative factor. A 256x128 texture with sca (0.5,2) gives (128,256).
            dinamic_listaOscurecedores[index].Scale2D = cFunctions.GetTextureSize(dBase.GetTexture(textureName)) * sca;
        }


        /// <summary>
        /// Places a light sprite whose texture is textureName prefixed with "luz_". It then hands
        /// the sprite to dBaseExtendida.ActivarIluminador with the unprefixed textureName.
        /// </summary>
        protected void AddIluminador(String textureName, Vector2 pos, Vector2 sca, float rot, int IndiceOscilacion)
        //las hacemos estaticas para multiples niveles
        { int index = dinamic_listaIluminadores.Count;
            // Capacity check against MAX_ILUMINADORES.
            if (index + 1 >= MAX_ILUMINADORES)
                cFunctions.LanzarExcepcion("MAX_ILUMINADORES es " + MAX_ILUMINADORES + " > " + index + " en nivel global " + this.index);


                if (index + 1 > static_listaIluminadores.Count)
                    CrearNuevoIluminador();
                // The scale goes into a local because the same vector sets Scale2D and both size
                // arguments of ActivarIluminador. The 0.9 factor shrinks the light texture: a
                // 200x100 "luz_" texture with sca (1,1) yields (180,90).
                Vector2 scale = .9f * cFunctions.GetTextureSize(dBase.GetTexture("luz_" + textureName)) * sca;
                dinamic_listaIluminadores.Add(static_listaIluminadores[index]);
                dinamic_listaIluminadores[index].TextureNameWithManualSufix("luz_" + textureName);
                dinamic_listaIluminadores[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
                dinamic_listaIluminadores[index].PlaneRotation = MathHelper.ToRadians(-rot);
                dinamic_listaIluminadores[index].Scale2D = scale;
        
                // Called with a zero offset, white color and a final false flag, while both sizes
                // equal Scale2D.
                dBaseExtendida.ActivarIluminador(dinamic_listaIluminadores[index],
                                 scale,
                                 scale,
                                 Vector2.Zero,
                                 Color.White,
                                 textureName,
                                 1,
                                 1,
                                 0,
                                 1,
                                 false
                                 );
            }


        /// <summary>
        /// Decoration whose texture name is prefixed with lp and scaled to half the texture size.
        /// It is routed into the depth lists by tipoDecoracion and registered for updates.
        /// </summary>
        protected void AddDecoEnFuncionDeNivel(String textureName,
                                              Vector2 pos,
                                              Vector2 sca,
                                              float rot,
                                              int IndiceOscilacion,
                                              cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        { int index = dinamic_listaDecos.Count;
            // Capacity check against MAX_DECOS. Every decoration and lamp method shares this list
            // and limit.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            // Grows the shared deco pool when no entry exists at index.
            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            // Set explicitly because the pooled deco may have been left true by a generic deco
            // that used this slot earlier.
            dinamic_listaDecos[index].AutoLocalWorldExtended = false;
            dinamic_listaDecos[index].TextureNameWithManualSufix(lp+textureName);
            // Lastname records the same prefixed name given to TextureNameWithManualSufix, keeping
            // the two in step.
            dinamic_listaDecos[index].Lastname = lp+textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Unlike the darkener, rot is not negated: rot 30 gives about 0.5236 radians.
            dinamic_listaDecos[index].PlaneRotation = MathHelper.ToRadians(rot);
            // Half-size scaling: a 256x128 texture with sca (1,1) becomes (128,64). The texture is
            // looked up with the same lp-prefixed name.
            dinamic_listaDecos[index].Scale2D = .5f * cFunctions.GetTextureSize(dBase.GetTexture(lp + textureName)) * sca;
            dinamic_listaDecos[index].IndiceOscilacion = IndiceOscilacion;
            // Each case adds the deco to listaObjetosBackLight and to one depth list: behind
            // walls, in front of walls or well in front. A value outside these three leaves it in
            // neither.
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
            // Registered for updates only after texture, placement and depth lists are settled.
            dinamic_listaDecos[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Like AddDecoEnFuncionDeNivel, but without the lp prefix, at full texture size and with
        /// AutoLocalWorldExtended on.
        /// </summary>
        protected void AddDecoGenerica(String textureName,
                                        Vector2 pos,
                                        Vector2 sca,
                                        float rot,
                                        int IndiceOscilacion,
                                        cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {   int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            // Set to true here, in contrast to the false set by the prefixed and absolute-scale
            // variants. The pooled object keeps whatever value the previous user left.
            dinamic_listaDecos[index].AutoLocalWorldExtended = true;
            dinamic_listaDecos[index].TextureNameWithManualSufix(textureName);
            dinamic_listaDecos[index].Lastname = textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaDecos[index].PlaneRotation = MathHelper.ToRadians(rot);
            // Full texture size times sca. For example, a 64x64 texture with sca (2,1) gives
            // (128,64).
            dinamic_listaDecos[index].Scale2D = cFunctions.GetTextureSize(dBase.GetTexture(textureName)) * sca;
            dinamic_listaDecos[index].IndiceOscilacion = IndiceOscilacion;
            // Same three-way routing as the other deco methods.
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:

                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
        }


        /// <summary>
        /// Same as AddDecoGenerica except that Scale2D takes sca directly. For example, sca
        /// (128,64) makes Scale2D (128,64) whatever the texture's dimensions.
        /// </summary>
        protected void AddDecoGenericaConEscalaManualTotal(String textureName,
                                                       Vector2 pos,
                                                       Vector2 sca,
                                                       float rot,
                                                       int IndiceOscilacion,
                                                       cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {   int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);

            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            // Set to true, matching AddDecoGenerica.
            dinamic_listaDecos[index].AutoLocalWorldExtended = true;
            dinamic_listaDecos[index].TextureNameWithManualSufix(textureName);
            dinamic_listaDecos[index].Lastname = textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaDecos[index].PlaneRotation = MathHelper.ToRadians(rot);
            // No GetTextureSize lookup is made, so sca is the absolute Scale2D.
            dinamic_listaDecos[index].Scale2D = sca;

            dinamic_listaDecos[index].IndiceOscilacion = IndiceOscilacion;
            // Routing matches the other deco methods.
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:

                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
        }


        /// <summary>
        /// Decoration with absolute scale, negated rotation, AutoLocalWorldExtended off and
        /// IndiceOscilacion fixed at 2. It is registered for updates at the end.
        /// </summary>
        protected void AddDecoSinTenerEnCuentaTamanioDeTextura(String textureName,
                                                               Vector2 pos,
                                                               Vector2 sca,
                                                               float rot,
                                                               cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            // Reset to false so a pooled deco previously set true by a generic variant does not
            // keep it.
            dinamic_listaDecos[index].AutoLocalWorldExtended =false;
            dinamic_listaDecos[index].TextureNameWithManualSufix(textureName);
            dinamic_listaDecos[index].Lastname =textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaDecos[index].Scale2D = sca;
            // rot is negated: rot 45 becomes about -0.7854 radians.
            dinamic_listaDecos[index].PlaneRotation =  MathHelper.ToRadians(-rot);
            // Fixed at 2 regardless of the caller, since this method takes no oscillation
            // parameter.
            dinamic_listaDecos[index].IndiceOscilacion = 2;
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
            // Update registration comes after depth routing.
            dinamic_listaDecos[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Decoration sized from its texture and given a light through dBaseExtendida.ActivarLuz,
        /// with every light setting supplied by the caller.
        /// </summary>
        protected void AddDecoIluminadaPorDetras(String textureName,
                                                  Vector2 pos,
                                                  Vector2 sca, float rot,
                                                  Vector2 sca1, Vector2 sca2,
                                                 Vector2 offsetLuz, Color color,
                                                 String tipo, float intensityA, float intensityB, 
                                                 float timeVariation, float speed,
                                                 cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            // Reset to false for the reused pooled deco.
            dinamic_listaDecos[index].AutoLocalWorldExtended = false;
            dinamic_listaDecos[index].TextureNameWithManualSufix(textureName);
            dinamic_listaDecos[index].Lastname = textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Texture-sized, as in AddDecoGenerica. For example, a 100x300 texture with sca
            // (0.5,0.5) gives (50,150).
            dinamic_listaDecos[index].Scale2D = cFunctions.GetTextureSize(dBase.GetTexture(textureName)) * sca;
            // Negated rotation, unlike AddDecoGenerica.
            dinamic_listaDecos[index].PlaneRotation = MathHelper.ToRadians(-rot);
            dinamic_listaDecos[index].IndiceOscilacion = 2;
            // The light parameters pass straight through. The last argument is true only when
            // tipoDecoracion is detras, so delante and muyDelante both pass false.
            this.dBaseExtendida.ActivarLuz(dinamic_listaDecos[index],
                                           sca1,
                                           sca2,
                                           offsetLuz,
                                           color,
                                           tipo,
                                           intensityA,
                                           intensityB,
                                           timeVariation,
                                           speed,
                                           tipoDecoracion == cNivelPlugemonGenerico.cTipoDecoracion.detras);
            // Light activation runs before the list routing, and the routing matches the other
            // deco methods.
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
            dinamic_listaDecos[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Torch drawn from its own pool, using the "_1" texture variant. It is always added to
        /// listaObjetosBackLight and given a yellow light with fixed settings.
        /// </summary>
        protected void AddAntorcha(String textureName,
                                   Vector2 pos,
                                   Vector2 sca,
                                   float rot,
                                   int IndiceOscilacion)
        {
            int index = dinamic_listaAntorchas.Count;
            // Capacity rule as elsewhere, against MAX_ANTORCHAS.
            if (index + 1 >= MAX_ANTORCHAS)
                cFunctions.LanzarExcepcion("MAX_ANTORCHAS es " + MAX_ANTORCHAS + " > " + index + " en nivel global " + this.index);


            // Grows the torch pool only when no entry exists at index.
            if (index + 1 > static_listaAntorchas.Count)
                CrearNuevaAntorcha();

            dinamic_listaAntorchas.Add(static_listaAntorchas[index]);
            dinamic_listaAntorchas[index].AutoLocalWorldExtended = false;
            // Both the texture and the size lookup use textureName + "_1", so a torch called "x"
            // needs a texture named "x_1".
            dinamic_listaAntorchas[index].TextureNameWithManualSufix(textureName + "_1");
            dinamic_listaAntorchas[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Rotation is not negated here.
            dinamic_listaAntorchas[index].PlaneRotation = MathHelper.ToRadians(rot);
            // Texture-sized scale: a 32x64 "_1" texture with sca (2,2) gives (64,128).
            dinamic_listaAntorchas[index].Scale2D = cFunctions.GetTextureSize(dBase.GetTexture(textureName + "_1")) * sca;
            dinamic_listaAntorchas[index].IndiceOscilacion = IndiceOscilacion;
            this.listaObjetosBackLight.Add(dinamic_listaAntorchas[index]);
            // Fixed light settings: sizes 600 and 900, offset 70 on Y, yellow, type "2",
            // intensities 0.7 and 1, time 999999 and a true final flag. Only the speed differs per
            // torch.
            dBaseExtendida.ActivarLuz(dinamic_listaAntorchas[index],
                                                new Vector2(600, 600),
                                                new Vector2(900, 900),
                                              new Vector2(0f, 70f),
                                              Color.Yellow,
                                              "2",
                                              1 * .7f,
                                              1,
                                              999999,
                                              22 * (.5f + .5f * (float)dBase.Random.NextDouble()),
                                              true);
            // Update registration comes after the light is attached.
            dinamic_listaAntorchas[index].MetermeEnListaParaUpdatear();
        }



        /// <summary>
        /// Lamp decoration with an lp-prefixed texture, absolute scale, negated rotation and
        /// IndiceOscilacion 0. It is lit by ActivarLuz with caller-given settings.
        /// </summary>
        protected void AddFarolasEnFuncionDeNivel(String textureName,
                                                   Vector2 pos,
                                                   Vector2 sca,
                                                   float rot,
                                                   Vector2 sca1, Vector2 sca2,
                                                 Vector2 offsetLuz, Color color,
                                                 String tipo, float intensityA, float intensityB, 
                                                 float timeVariation, float speed,
                                                 cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {   int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            dinamic_listaDecos[index].AutoLocalWorldExtended = false;
            // The lp prefix is applied to both the texture and Lastname.
            dinamic_listaDecos[index].TextureNameWithManualSufix(lp+textureName);
            dinamic_listaDecos[index].Lastname = lp+textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // sca is the absolute size, and no texture-size lookup is made.
            dinamic_listaDecos[index].Scale2D = sca;
            dinamic_listaDecos[index].PlaneRotation =  MathHelper.ToRadians(-rot);
            // The oscillation index is forced to 0 for lamps, compared with 2 in
            // AddDecoIluminadaPorDetras.
            dinamic_listaDecos[index].IndiceOscilacion = 0;
            // The last argument is true only for detras, as in AddDecoIluminadaPorDetras.
            this.dBaseExtendida.ActivarLuz(dinamic_listaDecos[index],
                                           sca1,
                                           sca2,
                                           offsetLuz,
                                           color,
                                           tipo,
                                           intensityA,
                                           intensityB,
                                           timeVariation,
                                           speed,
                                           tipoDecoracion == cNivelPlugemonGenerico.cTipoDecoracion.detras);
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
            // Update registration comes after light activation and routing.
            dinamic_listaDecos[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Same as AddFarolasEnFuncionDeNivel, but the texture name is unprefixed and rot is not
        /// negated. For example, rot 90 gives about +1.5708 radians rather than -1.5708.
        /// </summary>
        protected void AddFarolasGenericas(String textureName,
                                                   Vector2 pos,
                                                   Vector2 sca,
                                                   float rot,
                                                   Vector2 sca1, Vector2 sca2,
                                                 Vector2 offsetLuz, Color color,
                                                 String tipo, float intensityA, float intensityB, 
                                                 float timeVariation, float speed,
                                                 cNivelPlugemonGenerico.cTipoDecoracion tipoDecoracion)
        {   int index = dinamic_listaDecos.Count;
            // Capacity check against the shared MAX_DECOS.
            if (index + 1 >= MAX_DECOS)
                cFunctions.LanzarExcepcion("MAX_DECOS es " + MAX_DECOS + " > " + index + " en nivel global " + this.index);


            if (index + 1 > static_listaDecos.Count)
                CrearNuevoDecoPorDetras();

            dinamic_listaDecos.Add(static_listaDecos[index]);
            dinamic_listaDecos[index].AutoLocalWorldExtended = false;
            // Texture and Lastname use textureName unchanged.
            dinamic_listaDecos[index].TextureNameWithManualSufix(textureName);
            dinamic_listaDecos[index].Lastname = textureName;
            dinamic_listaDecos[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaDecos[index].Scale2D = sca;
            // Positive rotation, unlike the level-prefixed lamp variant.
            dinamic_listaDecos[index].PlaneRotation =  MathHelper.ToRadians(rot);
            dinamic_listaDecos[index].IndiceOscilacion = 0;
            this.dBaseExtendida.ActivarLuz(dinamic_listaDecos[index],
                                           sca1,
                                           sca2,
                                           offsetLuz,
                                           color,
                                           tipo,
                                           intensityA,
                                           intensityB,
                                           timeVariation,
                                           speed,
                                           tipoDecoracion == cNivelPlugemonGenerico.cTipoDecoracion.detras);
            // Routing into listaObjetosBackLight plus one depth list, with update registration
            // last.
            switch (tipoDecoracion)
            {
                case cNivelPlugemonGenerico.cTipoDecoracion.detras:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);

                    this.listaVegetacionPorDetrasDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.delante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    this.listaVegetacionPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
                case cNivelPlugemonGenerico.cTipoDecoracion.muyDelante:
                    this.listaObjetosBackLight.Add(dinamic_listaDecos[index]);
                    listaVegetacionMuyPorDelanteDeMuros.Add(dinamic_listaDecos[index]);
                    break;
            }
            dinamic_listaDecos[index].MetermeEnListaParaUpdatear();
        }
        #endregion

    }
}
