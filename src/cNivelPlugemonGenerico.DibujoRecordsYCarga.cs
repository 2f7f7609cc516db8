using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        #region METODOS DE DIBUJO AUXILIARES
        /// <summary>
        /// Permite la separacion de dibujo en los diferentes metodos Draw para permitir el Draws de scrolls y nubes de viento aljadas demasiado.
        /// También el fondo de color batiendo la oscuridad par4a que salgan mejor los rayos de luz y los alpha del fondo no oscuricen la ilumunicazio
        /// </summary>
        public void DrawBeforeMotionBlur()
        {
            #region DIBUJO PREVIO

            #region DIBUJAR SCROLLS Y FONDOS
            // In a cave the whole sky and scroll stack is skipped and the screen is cleared to
            // black instead.
            if (dBaseExtendida.NivelActualEsUnaCaverna == false)
            {
                // The order of these loops sets the depth: the S1, S2, S3 and generic behind-sun
                // scrolls are drawn behind the sun and the generic front scrolls after it.
                // Reordering them changes which planes cover the sun.
                for (int i = 0; i < this.listaScrollsS1DetrasDeSol.Count; i++)
                {
                    this.listaScrollsS1DetrasDeSol[i].Draw();
                }

                for (int i = 0; i < this.listaScrollsS2DetrasDeSol.Count; i++)
                {
                    this.listaScrollsS2DetrasDeSol[i].Draw();
                }

                for (int i = 0; i < this.listaScrollsS3DetrasDeSol.Count; i++)
                {
                    this.listaScrollsS3DetrasDeSol[i].Draw();
                }

                for (int i = 0; i < this.listaScrollsGenericosDetrasDeSol.Count; i++)
                {
                    this.listaScrollsGenericosDetrasDeSol[i].Draw();
                }
                FondoSol.Draw();

                for (int i = 0; i < this.listaScrollsGenericosDelanteDeSol.Count; i++)
                {
                    this.listaScrollsGenericosDelanteDeSol[i].Draw();
                }
                for (int i = 0; i < this.dinamic_listaOscurecedores.Count; i++)
                {
                    this.dinamic_listaOscurecedores[i].Draw();
                }
            }
            else
            {
                dBase.Game.GraphicsDevice.Clear(Color.Black);
            }

            // The back colour is drawn after the scrolls, so it also covers the black clear in
            // caves.
            dBaseExtendida.ManejadorIluminacion2D.DrawfondoColorDetrasDeTodo();
            #endregion

            #region DIBUJAR PARTES OCULTAS
            dBaseExtendida.ManejadorViento.DrawPorDetras();
            // Sector draw layers run in the order 2, 3, 1, 4, 5, 6. The numbers are layer IDs, not
            // the drawing order.
            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(2); 
            }
            for (int i = 0; i < this.dinamic_listaAguasPorDetras.Count; i++)
            {
                this.dinamic_listaAguasPorDetras[i].Draw();  //para que siempre esté detras del personaje
            }
            
            #endregion

            #region DIBUJAR OBJETOS
            portalMaestroEntradaAFase.Draw();

            for (int i = 0; i < this.dinamic_listaEnemigos1.Count; i++)  //enemigos 1
            {
                this.dinamic_listaEnemigos1[i].DrawParticulasGigante(); //draw particulas de los enemigos que se van
            }
            for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
            {
                this.dinamic_listaPersonajes[i].DrawParticulaSalto(); //draw particulas de los personajes que se van
            }
            // Jump particles are drawn before the characters, so the characters cover them.
            for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
            {
                this.dinamic_listaPersonajes[i].Draw();
            }
            for (int i = 0; i < this.dinamic_listaEnemigos1.Count; i++)  //enemigos 1
            {
                this.dinamic_listaEnemigos1[i].DrawPequeno(); //los del fondo
            }
            for (int i = 0; i < this.dinamic_listaEnemigos1.Count; i++)  //enemigos 1
            {
                this.dinamic_listaEnemigos1[i].DrawGigante(); //los de primer plano
            }

            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(3);
            }
            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(1); 
            }
            for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
            {
                this.dinamic_listaPersonajes[i].DrawIndicadorPersonajeSeleccionado();
            }
            #endregion

            // This lighting pass comes after the characters and objects but before sector layer 4,
            // so that layer is drawn over it.
            dBaseExtendida.ManejadorIluminacion2D.DrawfondoColorDelanteDeTodo();

            #region DIBUJAR ENEMIGOS EN PRIMER PLANO
            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(4);
            }

            #endregion

            #region DIBUJAR PARTES OCULTAS TAMBIEN
            for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
            {
                this.dinamic_listaPersonajes[i].DrawCachosYAngelODemonio();
            }
            dBaseExtendida.ManejadorViento.DrawPorDelante();
            #endregion

            #region DIBUJAR OCULTORES
            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(5); 
            }
            // The 2D lighting is drawn after the covering layer 5, so light reaches the covering
            // parts, while the help and layer 6 stay above it.
            dBaseExtendida.ManejadorIluminacion2D.Draw();
            #endregion

            #region DIBUJAR AYUDA
            for (int i = 0; i < this.dinamic_listaPersonajesFant.Count; i++)  //fondos de ayuda de la historia po detras
            {
                this.dinamic_listaPersonajesFant[i].DrawFondoHistoria();
            }
            for (int i = 0; i < this.dinamic_listaCajasAyuda.Count; i++)
            {
                this.dinamic_listaCajasAyuda[i].DrawFondoAyuda();
            }
            #endregion

            #region DIBUJAR MAS DELANTE
            for (int i = 0; i < this.listaSectoresNivelUpdateablesyDibujables.Count; i++)
            {
                this.listaSectoresNivelUpdateablesyDibujables[i].Draw(6); 
            }
            #endregion

            #region DIBUJAR PUNTOS E ITEMS
            // Points are drawn before the collectable items, so the items stay on top.
            for (int i = 0; i < dBaseExtendida.ListaPuntosGanados.Count; i++) //PUNTOS ANTES DE ITEMSNORMALES
            {
                dBaseExtendida.ListaPuntosGanados[i].Draw();
            }

            for (int i = 0; i < dBaseExtendida.ListaItemsParaRecogerActivadosCaverna.Count; i++) //llaves y plugemons
            {
                dBaseExtendida.ListaItemsParaRecogerActivadosCaverna[i].Draw();
            }
            #endregion
            #endregion

        }

        public void DrawWithMotionBlur()
        {
            #region DIBUJO CON MOTION BLUR

            #endregion
        }
        public void DrawAfterMotionBlur()
        {
            #region DIBUJO POSTERIOR

            #endregion
        }

        public void DrawGame_3DAfterDistorter()
        {
            // The black arrival overlay is drawn before DrawExtended, so subclass drawing appears
            // above it.
            fondoNegroLlegadaANivel.Draw();

            this.DrawExtended();
        }
        #endregion

        #region dinamicos auxiliares
        public virtual void UpdateExtended()
        {
        }


        public virtual void DrawExtended()
        {
        }


        #endregion

        #region getters
        public float GetPorcentajePlugemonsObtenido()
        {
            // The guard returns 0 when the total is zero or negative, instead of dividing. For
            // example, 3 of 4 gives 75.
            if (this.numPlugemonsTotal <= 0) return 0;
            return 100 * ((float)this.plugemonsRecord / (float)this.numPlugemonsTotal);
        }    

        public cNivelPlugemonGenerico.cTipoEstado GetEstado()
        {
            // Lock state is checked before completion, so a locked level reports bloqueado even
            // when its records would make it terminado.
            if (this.bloqueado == 1) return cTipoEstado.bloqueado;
            // A level counts as finished only if it has been completed at least once and every
            // plugemon has been recovered. With a total of 0, one completion is enough.
            if (this.plugemonsRecord >= this.numPlugemonsTotal && this.seHaAcabadoAlgunaVez == true) return cTipoEstado.terminado;
            return cTipoEstado.porTerminar; 
        }

        public bool Terminado
        {
            get
            {
                return this.GetEstado() == cTipoEstado.terminado;
            }
        }

        /// <summary>
        /// Resets to a locked state with the default time record. The setters only keep
        /// improvements, so this method writes the fields directly to lower the records.
        /// </summary>
        public void DeleteAllRecords()
        {
            this.Bloqueado = 1;
            this.seHaAcabadoAlgunaVez = false;
            this.timeRecord = cNivelPlugemonGenerico.DEFAULT_TIME_RECORD;
            this.plugemonsRecord = cNivelPlugemonGenerico.DEFAULT_PLUGEMON_RECORD;
            this.scoreRecord = cNivelPlugemonGenerico.DEFAULT_SCORE_RECORD;
        }

        public int Bloqueado
        {
            get
            {
                return this.bloqueado;
            }
            set
            {
                this.bloqueado = value;
            }
        }

        /// <summary>
        /// Any value other than 1 counts as unlocked.
        /// </summary>
        public bool GetBloqueado()
        {
            return (this.Bloqueado == 1);
        }

        public void Desbloquear()
        {
            this.Bloqueado = 0;
        }

        public int TimeRecord
        {
            get
            {
                return this.timeRecord;
            }
            set
            {
                // A lower time is the better result, so a larger or equal value is silently
                // ignored. After DeleteAllRecords, any time below DEFAULT_TIME_RECORD is accepted.
                if (value < this.timeRecord) this.timeRecord = value;
            }
        }

        public int PlugemonsRecord
        {
            get
            {
                return this.plugemonsRecord;
            }
            set
            {
                // Only increases are stored; assigning a lower count leaves the record unchanged.
                if (value > this.plugemonsRecord) this.plugemonsRecord = value;
            }
        }

        public int ScoreRecord
        {
            get
            {
                return this.scoreRecord;
            }
            set
            {
                // Only increases are stored; assigning a lower score leaves the record unchanged.
                if (value > this.scoreRecord) this.scoreRecord = value;
            }
        }
    

        public int NumPlugemonsTotal
        {
            get
            {
                return this.numPlugemonsTotal;
            }
        }

        public int NumPlugemonsQueQuedanPorRescatar
        {
            get
            {
                // The result can go negative if the record ever exceeds the total read from the
                // level file.
                return this.NumPlugemonsTotal - this.PlugemonsRecord;
            }
        }
        #endregion

        #region metodos de cNivelPlugemonMundo1Nivel1 propios
        /// <summary>
        /// este metodo se usa por los niveles genericos de mundos inventados
        /// </summary>
        private void LoadFileDataIfNot()
        {
            // The level file is parsed only once per instance; later reloads reuse fileData, so
            // edits to the file are not seen until a new instance exists.
            if (this.fileData == null)
            {

                // The world folder is always "1", whatever IndiceMundo holds; only the level
                // number varies. IndiceNivel 0 gives ".../DefNiveles/1/level1.xml".
                String path = "Content/" + dBase.GamePrefix + "DefNiveles/" + (1).ToString() + @"/";

                //cogemos los datos de nivel segunda opcion
                path += "level";
                path += (this.IndiceNivel + 1).ToString();
                path += ".xml";
            

                this.fileData = new cNivel(dBase, path, false);
            }
        }
        
        private void LoadAndReactivateAll(bool resetCheckpoints)
        {
            // The index checks must run first, since the file path is built from IndiceNivel.
            if (this.IndiceNivel == -1) cFunctions.LanzarExcepcion("NIVEL NO DEFINIDO EN NIVEL: -1");
            if (this.IndiceMundo == -1) cFunctions.LanzarExcepcion("MUNDO NO DEFINIDO EN NIVEL: -1");

            dBaseExtendida.LoadTexturasNivel();
            this.LoadContents();
            this.LoadFileDataIfNot();
            // The horizontal X limit is calculated before LoadFromFile, because every Add method
            // shifts positions by horizontalLimit.X. The Y and vertical limits depend on the
            // loaded walls, so they are calculated afterwards.
            this.CalculateHorizontalLimitX();

            this.DesactivarTodosLosEstaticos();
            // Statics are deactivated and dynamic lists emptied before loading, so that the pooled
            // indices start again from 0.
            this.VaciarTodasLasListasDeDinamicos(resetCheckpoints);


            this.LoadFromFile();


            this.CalculateHorizontalLimitYAndVerticalLimit();
            this.CalcularSumaDeComponentes();
            // The scrolls must exist before the back-light and colour step, which writes
            // DefaultDiffuse to dinamic_listaScrolls.
            this.PonerPlanosDeScrollNecesariosDeManeraAutomaticaParaNivelEnBaseASusLimites();
            this.ProcesarBackLightGlobalYColorRGBDeLosScrolls();
            this.MeterTodosLosSectoresEnListaDeSectores();
            this.MeterTodosLosObjetosDelNivelEnListaObjetos3D();
            this.MeterTodosLosElementosEnListaDeDibujado();
         
            dBase.VaciarGC();
        }

        private T Clase<T>(int i, string porDefecto) where T : struct
        {
            return (T)Enum.Parse(typeof(T), fileData.GetValor(i, "clase", porDefecto));
        }

        /// <summary>
        /// Builds the level from fileData: first the level's own settings (root attributes),
        /// then the triggers, so that barriers can find theirs by secName, then one Add call per
        /// item, the item's tipo being the Add method's name without "Add" ("rey" adds the king),
        /// and last the portal links by secName.
        /// </summary>
        private void LoadFromFile()
        {
            dBaseExtendida.NivelActualEsUnaCaverna = fileData.GetAjuste("caverna", 0f) != 0f;
            dBaseExtendida.IndiceMusicaNivelActual = (int)fileData.GetAjuste("musica", 0f);
            dBaseExtendida.GlobalIlumination2D = fileData.GetAjuste("iluminacion", 1f);
            dBaseExtendida.GlobalBackLight2D = fileData.GetAjuste("backLight", 0f);
            dBaseExtendida.ScrollR = fileData.GetAjuste("scrollR", 255f);
            dBaseExtendida.ScrollG = fileData.GetAjuste("scrollG", 255f);
            dBaseExtendida.ScrollB = fileData.GetAjuste("scrollB", 255f);
            // The sun shows only when the level places it.
            fondoSolBasePosition = new Vector2(horizontalLimit.X + fileData.GetAjuste("solX", 0f), fileData.GetAjuste("solY", 0f));
            FondoSol.Fading = fileData.TieneAjuste("solX") ? 1f : 0f;
            FondoSol.Scale2D = 600f * Vector2.One;
            dBaseExtendida.PosicionPortalSalidaParaRey = fileData.TieneAjuste("salidaReyX")
                ? new Vector2(horizontalLimit.X + fileData.GetAjuste("salidaReyX", 0f), fileData.GetAjuste("salidaReyY", 0f))
                : dBaseExtendida.POSICION_POR_DEFECTO_PARA_SALIDA_DE_REY;

            listaEnlaces.Clear();
            listaSecNamesPortalesParaEnlazar.Clear();
            listaSecNamesTriggersParaEnlazar.Clear();
            listaPosTriggersParaEnlazar.Clear();
            listaTiposTriggersParaEnlazar.Clear();
            listaRotTriggersParaEnlazar.Clear();
            listaSecNamesBarrerasHorizontalesParaEnlazar.Clear();
            listaSecNamesBarrerasVerticalesParaEnlazar.Clear();
            listaSecNamesBarrerasRayosParaEnlazar.Clear();

            for (int i = 0; i < fileData.NumItems; i++)
            {
                if (fileData.EsEsteItem(i, "trigger"))
                {
                    listaSecNamesTriggersParaEnlazar.Add(fileData.GetSecName(i));
                    listaPosTriggersParaEnlazar.Add(fileData.GetPosition(i) + new Vector2(horizontalLimit.X, 0));
                    listaTiposTriggersParaEnlazar.Add(Clase<cTrigger.cTipo>(i, "presionable"));
                    listaRotTriggersParaEnlazar.Add(fileData.GetRotation(i));
                }
            }

            cPersonajeConCola ultimoPersonaje = null;
            for (int i = 0; i < fileData.NumItems; i++)
            {
                string tipo = fileData.GetTipo(i);
                Vector2 pos = fileData.GetPosition(i);
                Vector2 sca = fileData.GetScale(i);
                float rot = fileData.GetRotation(i);
                string par = fileData.GetParameters(i);
                string sec = fileData.GetSecName(i);
                string tex = fileData.GetValor(i, "textura", "");
                bool luz = fileData.GetFlag(i, "luz");
                bool horizontal = fileData.GetFlag(i, "horizontal");
                float tiempo = fileData.GetFloat(i, "tiempo", 2f);
                float vel = fileData.GetFloat(i, "velocidad", 10f);
                float desp = fileData.GetFloat(i, "desp", 300f);
                float friccion = fileData.GetFloat(i, "friccion", 1f);
                int osc = (int)fileData.GetFloat(i, "oscilacion", 0f);
                // For static platforms clase is the material; other items use clase for their own kind.
                cTipoMaterialPlataforma material = tipo.StartsWith("plataformaAdaptada") || tipo.StartsWith("plataformaTotal") ? Clase<cTipoMaterialPlataforma>(i, "normal") : cTipoMaterialPlataforma.normal;
                switch (tipo)
                {
                    case "trigger": break;
                    case "rey": AddPersonaje(true, pos, sca.X, luz); break;
                    case "personaje": ultimoPersonaje = AddPersonaje(false, pos, sca.X, luz); break;
                    case "portal":
                        AddPortal(pos, fileData.GetFlag(i, "maestro"), luz);
                        listaSecNamesPortalesParaEnlazar.Add(sec);
                        listaEnlaces.Add(fileData.GetValor(i, "enlace", ""));
                        break;
                    case "muelle": AddMuelle(pos, (int)rot); break;
                    case "lanzallamas": AddLanzallamas(pos, (int)rot, par, luz); break;
                    case "bolaSaltarina": AddBolaSaltarina(pos, par, Clase<cBolaSaltarina.cTipo>(i, "fuego"), luz); break;
                    case "bolaSaltarinaPredefinida": AddBolaSaltarinaPredefinida(pos, fileData.GetFloat(i, "off", 400f), Clase<cBolaSaltarina.cTipo>(i, "fuego"), luz); break;
                    case "bombaParacaidas": AddBombaParacaidas(pos, (int)rot, tiempo, luz); break;
                    case "enemigo1": AddEnemigo1(pos, par, fileData.GetValor(i, "clase", "a"), luz); break;
                    case "plantaCarnivora": AddPlantaCarnivora(pos, sca.X, fileData.GetFlag(i, "espejo"), luz); break;
                    case "enemigo1Manual": AddEnemigo1Manual(fileData.GetValor(i, "clase", "a"), pos, desp, vel, sca.X, luz); break;
                    case "enemigoGigante1Manual": AddEnemigoGigante1Manual(fileData.GetValor(i, "clase", "a"), pos, fileData.GetFlag(i, "derecha"), vel, luz, (int)fileData.GetFloat(i, "frames", 20f)); break;
                    case "iman": AddIman(pos); break;
                    case "enchufe": AddEnchufe(pos); break;
                    case "enchufeSobrecargador": AddEnchufeSobrecargador(pos, luz); break;
                    case "enchufeEsclavizador":
                        // Enslaves the last plugemon placed before it in the file.
                        if (ultimoPersonaje == null) cFunctions.LanzarExcepcion("ENCHUFE ESCLAVIZADOR SIN PERSONAJE ANTES EN " + fileData.Path);
                        AddEnchufeEsclavizador(pos, ultimoPersonaje, luz);
                        break;
                    case "burbuja": AddBurbuja(pos, tiempo); break;
                    case "barreraRayosTemporizada":
                        AddBarreraRayosTemporizada(pos, horizontal, luz);
                        listaSecNamesBarrerasRayosParaEnlazar.Add(sec);
                        break;
                    case "sierra": AddSierra(pos, par); break;
                    case "sierraEstatica": AddSierraEstatica(pos); break;
                    case "sierraMovil": AddSierraMovil(pos, desp, horizontal, vel); break;
                    case "pincho": AddPincho(pos, horizontal, par, fileData.GetFlag(i, "movible")); break;
                    case "pinchoPrefija": AddPinchoPrefija(Clase<cPincho.cTipoPrefija>(i, "pNoMovement"), pos, horizontal, fileData.GetFlag(i, "movible")); break;
                    case "agua": AddAgua(!fileData.GetFlag(i, "lava"), pos, sca, par, tex, fileData.GetFlag(i, "iluminacion"), luz); break;
                    case "aguaPredefinida": AddAguaPredefinida(!fileData.GetFlag(i, "lava"), fileData.GetFloat(i, "off", 100f), pos, sca, tex, fileData.GetFlag(i, "iluminacion"), luz); break;
                    case "canon": AddCanon(pos, Clase<cCanon.cTipoBase>(i, "abajo"), luz); break;
                    case "barreraHorizontalManual": AddBarreraHorizontalManual(pos); listaSecNamesBarrerasHorizontalesParaEnlazar.Add(sec); break;
                    case "barreraHorizontalTemporizada": AddBarreraHorizontalTemporizada(pos, tiempo); listaSecNamesBarrerasHorizontalesParaEnlazar.Add(sec); break;
                    case "barreraVerticalManual": AddBarreraVerticalManual(pos); listaSecNamesBarrerasVerticalesParaEnlazar.Add(sec); break;
                    case "barreraVerticalTemporizada": AddBarreraVerticalTemporizada(pos, tiempo); listaSecNamesBarrerasVerticalesParaEnlazar.Add(sec); break;
                    case "barreraHorizontalConTrigger":
                    case "barreraVerticalConTrigger":
                        {
                            // The barrier opens with the trigger item of the same secName.
                            int t = listaSecNamesTriggersParaEnlazar.IndexOf(sec);
                            if (t < 0) cFunctions.LanzarExcepcion("NO HAY TRIGGER " + sec + " PARA LA BARRERA EN " + fileData.Path);
                            if (tipo == "barreraHorizontalConTrigger")
                            {
                                AddBarreraHorizontalConTrigger(pos, listaPosTriggersParaEnlazar[t], listaRotTriggersParaEnlazar[t], tiempo, listaTiposTriggersParaEnlazar[t]);
                                listaSecNamesBarrerasHorizontalesParaEnlazar.Add(sec);
                            }
                            else
                            {
                                AddBarreraVerticalConTrigger(pos, listaPosTriggersParaEnlazar[t], listaRotTriggersParaEnlazar[t], tiempo, listaTiposTriggersParaEnlazar[t]);
                                listaSecNamesBarrerasVerticalesParaEnlazar.Add(sec);
                            }
                            break;
                        }
                    case "itemParaRecoger": AddItemParaRecoger(Clase<cItemParaRecoger.cTipo>(i, "simple"), pos, sca, rot, luz); break;
                    case "cajaAyuda": AddCajaAyuda(pos, sec, fileData.GetFlag(i, "invisible"), luz); break;
                    case "personajeFant": AddPersonajeFant(pos, sec, luz, fileData.GetFlag(i, "espejo")); break;
                    case "checkpoint": AddCheckpoint(pos, sca, rot); break;
                    case "scroll": AddScroll(Clase<cFondoScrollVertical.cTipo>(i, "s1"), pos, sca, fileData.GetFlag(i, "detrasDeSol")); break;
                    case "scrollPorDelante": AddScrollPorDelante(tex, pos, sca, rot); break;
                    case "plataformaMovil": AddPlataformaMovil(pos, Clase<cPlataformaMovil.cTipo>(i, "horizontal"), par); break;
                    case "plataformaMovilPrefija": AddPlataformaMovilPrefija(pos, Clase<cPlataformaMovil.cTipo>(i, "horizontal"), (cPlataformaMovil.cTipoPrefija)Enum.Parse(typeof(cPlataformaMovil.cTipoPrefija), fileData.GetValor(i, "prefija", "p200"))); break;
                    case "plataformaMovilFlotante": AddPlataformaMovilFlotante(pos, Clase<cPlataformaMovil.cTipo>(i, "horizontal")); break;
                    case "suelo": AddSuelo(tex, pos, friccion); break;
                    case "techo": AddTecho(tex, pos); break;
                    case "pared": AddPared(tex, pos); break;
                    case "plataformaAdaptada_250_125": AddPlataformaAdaptada_250_125(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_500_125": AddPlataformaAdaptada_500_125(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_500_250": AddPlataformaAdaptada_500_250(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_500_500": AddPlataformaAdaptada_500_500(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_500_1000": AddPlataformaAdaptada_500_1000(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_1000_500": AddPlataformaAdaptada_1000_500(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_1000_1000": AddPlataformaAdaptada_1000_1000(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_1000_2000": AddPlataformaAdaptada_1000_2000(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_2000_500": AddPlataformaAdaptada_2000_500(pos, rot, friccion, material); break;
                    case "plataformaAdaptada_2000_1000": AddPlataformaAdaptada_2000_1000(pos, rot, friccion, material); break;
                    case "plataformaTotal_500_500": AddPlataformaTotal_500_500(pos, rot, friccion, material); break;
                    case "elementoBloqueMovilCuadrado": AddElementoBloqueMovilCuadrado(pos); break;
                    case "yunque": AddYunque(pos); break;
                    case "godRay": AddGodRay(tex, pos, sca, rot); break;
                    case "oscurecedor": AddOscurecedor(tex, pos, sca, rot, osc, sec); break;
                    case "iluminador": AddIluminador(tex, pos, sca, rot, osc); break;
                    case "antorcha": AddAntorcha(tex, pos, sca, rot, osc); break;
                    case "decoEnFuncionDeNivel": AddDecoEnFuncionDeNivel(tex, pos, sca, rot, osc, Clase<cTipoDecoracion>(i, "detras")); break;
                    case "decoGenerica": AddDecoGenerica(tex, pos, sca, rot, osc, Clase<cTipoDecoracion>(i, "detras")); break;
                    case "decoGenericaConEscalaManualTotal": AddDecoGenericaConEscalaManualTotal(tex, pos, sca, rot, osc, Clase<cTipoDecoracion>(i, "detras")); break;
                    case "decoSinTenerEnCuentaTamanioDeTextura": AddDecoSinTenerEnCuentaTamanioDeTextura(tex, pos, sca, rot, Clase<cTipoDecoracion>(i, "detras")); break;
                    case "decoIluminadaPorDetras":
                    case "farolasEnFuncionDeNivel":
                    case "farolasGenericas":
                        {
                            // Light: sizes luz1 and luz2, offsetLuz, color, tipoLuz (luz_<tipoLuz>),
                            // intensidadA/B, variacion and velocidad.
                            Vector2 l1 = fileData.GetVector2(i, "luz1", 600f * Vector2.One);
                            Vector2 l2 = fileData.GetVector2(i, "luz2", 900f * Vector2.One);
                            Vector2 lo = fileData.GetVector2(i, "offsetLuz", Vector2.Zero);
                            Color col = fileData.GetColor(i, "color", Color.Yellow);
                            string tl = fileData.GetValor(i, "tipoLuz", "2");
                            float iA = fileData.GetFloat(i, "intensidadA", 0.7f), iB = fileData.GetFloat(i, "intensidadB", 1f);
                            float tv = fileData.GetFloat(i, "variacion", 999999f), sp = fileData.GetFloat(i, "velocidad", 11f);
                            cTipoDecoracion td = Clase<cTipoDecoracion>(i, "detras");
                            if (tipo == "decoIluminadaPorDetras") AddDecoIluminadaPorDetras(tex, pos, sca, rot, l1, l2, lo, col, tl, iA, iB, tv, sp, td);
                            else if (tipo == "farolasEnFuncionDeNivel") AddFarolasEnFuncionDeNivel(tex, pos, sca, rot, l1, l2, lo, col, tl, iA, iB, tv, sp, td);
                            else AddFarolasGenericas(tex, pos, sca, rot, l1, l2, lo, col, tl, iA, iB, tv, sp, td);
                            break;
                        }
                    default:
                        cFunctions.LanzarExcepcion("TIPO DE ITEM DESCONOCIDO " + tipo + " (item " + i + ") en " + fileData.Path);
                        break;
                }
            }

            // Portal links by secName: the portal in position p takes its "enlace" target.
            for (int p = 0; p < listaEnlaces.Count; p++)
            {
                if (listaEnlaces[p] == "") continue;
                int destino = listaSecNamesPortalesParaEnlazar.IndexOf(listaEnlaces[p]);
                if (destino < 0) cFunctions.LanzarExcepcion("NO HAY PORTAL " + listaEnlaces[p] + " PARA ENLAZAR EN " + fileData.Path);
                LinkPortals(p, destino);
            }
        }

        public void LimpiarMemoria()
        {
            this.DesactivarTodosLosEstaticos();
            this.VaciarTodasLasListasDeDinamicos(true);
            dBase.VaciarGC();
        }

        private void ProcesarBackLightGlobalYColorRGBDeLosScrolls()
        {
            //global backLight scrolls
            if (dBaseExtendida.GlobalIlumination2D < 0) dBaseExtendida.GlobalIlumination2D = 0;
            if (dBaseExtendida.GlobalIlumination2D > 1) dBaseExtendida.GlobalIlumination2D = 1;
            //este not sirve para que las nubes de los scrolls en caso de que esté a 1 sean negras
            if (dBaseExtendida.GlobalBackLight2D < 0) dBaseExtendida.GlobalBackLight2D = 0;
            if (dBaseExtendida.GlobalBackLight2D > 1) dBaseExtendida.GlobalBackLight2D = 1;
            for (int i = 0; i < this.listaObjetosBackLight.Count; i++)
            {
                // For example, a back light of 0.25 gives a diffuse of (0.75, 0.75, 0.75).
                this.listaObjetosBackLight[i].DefaultDiffuse = (1 - dBaseExtendida.GlobalBackLight2D) * Vector3.One;
            }


            // The scroll colour channels are clamped to 0..255 and then scaled to 0..1; for
            // example, R = 128 gives about 0.502.
            if (dBaseExtendida.ScrollR < 0) dBaseExtendida.ScrollR = 0;
            if (dBaseExtendida.ScrollR > 255) dBaseExtendida.ScrollR = 255;
            if (dBaseExtendida.ScrollG < 0) dBaseExtendida.ScrollG = 0;
            if (dBaseExtendida.ScrollG > 255) dBaseExtendida.ScrollG = 255;
            if (dBaseExtendida.ScrollB < 0) dBaseExtendida.ScrollB = 0;
            if (dBaseExtendida.ScrollB > 255) dBaseExtendida.ScrollB = 255;
            for (int i = 0; i < this.dinamic_listaScrolls.Count; i++)
            {
                this.dinamic_listaScrolls[i].DefaultDiffuse = new Vector3(dBaseExtendida.ScrollR / 255f, dBaseExtendida.ScrollG / 255f, dBaseExtendida.ScrollB / 255f); ;
            }
        }

        private void PonerPlanosDeScrollNecesariosDeManeraAutomaticaParaNivelEnBaseASusLimites()
        {
            //esto se hace automaticamente se ponen tantos scrolls como se necesiten en base a los limites del nivel estatico
            float limiteExtendido = Math.Abs(horizontalLimit.X - horizontalLimit.Y);


            const int ANCHO_SCROLL = 2000;

            // The method always adds at least 5 columns, plus one for each full 2000 units of
            // width. For example, a width of 9000 gives 5 + 4 = 9 columns.
            int numScrolls = 5 + (int)(limiteExtendido / ANCHO_SCROLL);
            for (int i = 0; i < numScrolls; i++)
            {
                Vector2 posInicialScroll = Vector2.Zero;
                // The first column starts 2000 units to the left of the limit's offset position,
                // so the scrolls also cover the area before the left edge: i = 0 gives X =
                // horizontalLimit.X - 1000.
                posInicialScroll.X = 1000 + horizontalLimit.X + ANCHO_SCROLL * (i - 1);
                posInicialScroll.Y = -1250 + 2500;     //no es lo correcto pero como es el nivel 1 pues no importa tanto como sea mas alla, atend: diferente a nivel3D
                this.AddScroll(cFondoScrollVertical.cTipo.s1, posInicialScroll, new Vector2(2000, 4000), true);
                this.AddScroll(cFondoScrollVertical.cTipo.s2, posInicialScroll, new Vector2(2000, 500), true);
                this.AddScroll(cFondoScrollVertical.cTipo.s3, posInicialScroll, new Vector2(2000, 500), true);
                this.AddScroll(cFondoScrollVertical.cTipo.s4, posInicialScroll, new Vector2(2000, 500), true);
            }

            // The wind uses both limits, so it runs after verticalLimit has been calculated in
            // LoadAndReactivateAll.
            dBaseExtendida.ActivarViento(horizontalLimit, verticalLimit);//esto de afecta a los bordes, que arranque el viento en los bordes para que haya mas sensacion de aire


        }



        //metodos de cNivelPlugemonGenerico propios

        private void VaciarTodasLasListasDeDinamicos(bool resetCheckpoints)
        {
            dBase.VaciarListasDeListaSectoresNivelTotales();


            this.listaMurosTotalParaCalcularLimitesEscenario.Clear();
            this.listaVegetacionPorDetrasDeMuros.Clear();
            this.listaVegetacionPorDelanteDeMuros.Clear();
            this.listaVegetacionMuyPorDelanteDeMuros.Clear();
            dBaseExtendida.ListaMurosFisicosDelNivel.Clear();

            this.listaObjetosBackLight.Clear();
            this.listaScrollsS1DetrasDeSol.Clear();
            this.listaScrollsS2DetrasDeSol.Clear();
            this.listaScrollsS3DetrasDeSol.Clear();
            this.listaScrollsGenericosDetrasDeSol.Clear();
            this.listaScrollsGenericosDelanteDeSol.Clear();



            // Checkpoints survive a reload unless resetCheckpoints is set, so restarting from a
            // checkpoint keeps the ones already registered.
            if (resetCheckpoints)
            {
                dBaseExtendida.ListaCheckpointsRegistrados.Clear();
            }

            // The shared character, enemy, item and wall lists in dBaseExtendida are cleared here
            // too, because the Add methods append to them.
            dBaseExtendida.ListaPersonajes.Clear();
            dBaseExtendida.ListaEnemigosActivados.Clear();
            dBaseExtendida.ListaItemsParaRecogerActivadosExterior.Clear();

            this.dinamic_listaPersonajes.Clear();
            this.dinamic_listaPosicionesPersonajes.Clear();
            this.dinamic_listaSuelos.Clear();
            this.dinamic_listaTechos.Clear();
            this.dinamic_listaParedes.Clear();
            this.dinamic_listaPlataformasAdaptadas_250_125.Clear();
            this.dinamic_listaPlataformasAdaptadas_500_125.Clear();
            this.dinamic_listaPlataformasAdaptadas_500_250.Clear();
            this.dinamic_listaPlataformasAdaptadas_500_500.Clear();
            this.dinamic_listaPlataformasAdaptadas_500_1000.Clear();
            this.dinamic_listaPlataformasAdaptadas_1000_500.Clear();
            this.dinamic_listaPlataformasAdaptadas_1000_1000.Clear();
            this.dinamic_listaPlataformasAdaptadas_1000_2000.Clear();
            this.dinamic_listaPlataformasAdaptadas_2000_500.Clear();
            this.dinamic_listaPlataformasAdaptadas_2000_1000.Clear();
            this.dinamic_listaPlataformasTotales_500_500.Clear();
            this.dinamic_listaPlataformasMoviles.Clear();
            this.dinamic_listaBloquesMovilesCuadrados.Clear();
            this.dinamic_listaYunques.Clear();
            this.dinamic_listaGodRays.Clear();
            this.dinamic_listaPortales.Clear();
            this.dinamic_listaMuelles.Clear();
            this.dinamic_listaLanzallamas.Clear();
            this.dinamic_listaBolasSaltarinas.Clear();
            this.dinamic_listaBombasParacaidas.Clear();
            this.dinamic_listaEnemigos1.Clear();
            this.dinamic_listaImanes.Clear();
            this.dinamic_listaEnchufes.Clear();
            this.dinamic_listaEnchufesSobrecargadores.Clear();
            this.dinamic_listaEnchufesEsclavizadores.Clear();
            this.dinamic_listaCanones.Clear();
            this.dinamic_listaBarrerasHorizontales.Clear();
            this.dinamic_listaBarrerasVerticales.Clear();
            this.dinamic_listaBurbujas.Clear(); ;
            this.dinamic_listaBarrerasRayos.Clear();
            this.dinamic_listaSierras.Clear();
            this.dinamic_listaPinchos.Clear();
            this.dinamic_listaAguasPorDetras.Clear();
            this.dinamic_listaScrolls.Clear();
            this.dinamic_listaDecos.Clear();
            this.dinamic_listaAntorchas.Clear();
            this.dinamic_listaOscurecedores.Clear();
            this.dinamic_listaIluminadores.Clear();
            this.listaTotalPlataformas.Clear();
            this.dinamic_listaItemsParaRecoger.Clear();
            this.dinamic_listaCajasAyuda.Clear();
            this.dinamic_listaPersonajesFant.Clear();
            this.dinamic_listaCheckpoints.Clear();
            this.dinamic_listaScrollsEnPrimerPlano.Clear();
          

            dBase.VaciarGC();
        }

        protected cPersonajeConCola AddPersonaje(bool rey, Vector2 pos, float sca, bool itemWithIlumination)
        {
            int numPersonajesValidos = this.dinamic_listaPersonajes.Count;

            // The limit check uses "+ 1 >= MAX_PERSONAJES", so only 39 characters fit before the exception:
            // with 39 already added, 40 >= 40 throws. The same off-by-one limit applies to every
            // Add method that checks against its MAX_ constant.
            if (numPersonajesValidos + 1 >= MAX_PERSONAJES)
            {
                cFunctions.LanzarExcepcion("MAX_PERSONAJES es " + MAX_PERSONAJES.ToString() + " > " + numPersonajesValidos + " en nivel global " + this.index);
            }


            // Reuses a pooled static instance when one exists and only creates a new one when the
            // pool is shorter than the level needs, so object N of a level always maps to static
            // slot N. The dynamic list must be cleared before loading, or the index would run past
            // the pool.
            if (numPersonajesValidos + 1 > cNivelPlugemonGenerico.static_listaPersonajes.Count)
            {
                this.CrearNuevoPersonajeEstatico();
            }

            this.dinamic_listaPersonajes.Add(cNivelPlugemonGenerico.static_listaPersonajes[numPersonajesValidos]);

            dBaseExtendida.ListaPersonajes.Add(cNivelPlugemonGenerico.static_listaPersonajes[numPersonajesValidos]);

            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            dinamic_listaPersonajes[numPersonajesValidos].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPersonajes[numPersonajesValidos].Rey = rey;
            this.dinamic_listaPersonajes[numPersonajesValidos].Fading = 1;


            // Keeps the shifted starting position separately from the live Position2D, so the
            // character's start point survives after it moves.
            this.dinamic_listaPosicionesPersonajes.Add(pos + new Vector2(horizontalLimit.X, 0));

            if (rey)
            {
                // Only the last character added with rey set stays as personajeRey; an earlier
                // king is overwritten without notice.
                this.personajeRey = this.dinamic_listaPersonajes[numPersonajesValidos];
                if (itemWithIlumination == true)
                {
                    // The flicker value lies in the range 11 to 22, because 22 * (0.5 + 0.5 * r)
                    // with r in [0, 1).
                    dBaseExtendida.ActivarLuz(this.dinamic_listaPersonajes[numPersonajesValidos], 620 * Vector2.One, 420 * Vector2.One, Vector2.Zero, Color.Yellow, "2", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
                }
            }



            // Every drawable part of the character goes into the back-light list, so
            // ProcesarBackLightGlobalYColorRGBDeLosScrolls can set its diffuse. That step only
            // sees objects added before it runs in LoadAndReactivateAll.
            this.listaObjetosBackLight.Add(this.dinamic_listaPersonajes[numPersonajesValidos]);
            this.listaObjetosBackLight.Add(this.dinamic_listaPersonajes[numPersonajesValidos].Cola);
            this.listaObjetosBackLight.Add(this.dinamic_listaPersonajes[numPersonajesValidos].FondoIndicadorPersonajeSeleccionado);
            this.dinamic_listaPersonajes[numPersonajesValidos].ManejadorCachos.AddCachosAListaDeBackLight(this.listaObjetosBackLight);
            



            // This second light is always activated, whether or not itemWithIlumination is set;
            // only the king's large light depends on that flag.
            dBaseExtendida.ActivarLuz(this.dinamic_listaPersonajes[numPersonajesValidos], 1.3f * new Vector2(130, 200), 2 * new Vector2(130, 200), -20 * Vector2.UnitY, Color.Yellow, "4", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);


            return this.dinamic_listaPersonajes[numPersonajesValidos];
        }

        protected void AddPortal(Vector2 pos, bool maestro, bool itemWithIlumination)
        {
            int numPortalesValidos = this.dinamic_listaPortales.Count;

            if (numPortalesValidos + 1 >= MAX_PORTALES)
            {
                cFunctions.LanzarExcepcion("MAX_PORTALES es " + MAX_PORTALES.ToString() + " > " + numPortalesValidos + " en nivel global " + this.index);
            }


            if (numPortalesValidos + 1 > cNivelPlugemonGenerico.static_listaPortales.Count)
            {
                this.CrearNuevoPortalEstatico();
            }

            this.dinamic_listaPortales.Add(cNivelPlugemonGenerico.static_listaPortales[numPortalesValidos]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaPortales[numPortalesValidos].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            this.dinamic_listaPortales[numPortalesValidos].Maestro = maestro;

            if (itemWithIlumination == true)
            {
                dBaseExtendida.ActivarLuz(this.dinamic_listaPortales[numPortalesValidos], 200 * Vector2.One, 310 * Vector2.One, Vector2.Zero, Color.LightYellow, "2", 0.8f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            this.listaObjetosBackLight.Add(this.dinamic_listaPortales[numPortalesValidos]);
            this.dinamic_listaPortales[numPortalesValidos].MetermeEnListaParaUpdatear();
        }

        protected void AddMuelle(Vector2 pos, int grados)
        {
            int numMuellesValidos = this.dinamic_listaMuelles.Count;

            // Muelles use MAX_MUELLES, 60, with the same "+ 1 >=" rule,
            // so the usable count is MAX_MUELLES - 1.
            if (numMuellesValidos + 1 >= cNivelPlugemonGenerico.MAX_MUELLES)
            {
                cFunctions.LanzarExcepcion("MAX_MUELLES es " + cNivelPlugemonGenerico.MAX_MUELLES.ToString() + " > " + numMuellesValidos + " en nivel global " + this.index);
            }


            if (numMuellesValidos + 1 > cNivelPlugemonGenerico.static_listaMuelles.Count)
            {
                this.CrearNuevoMuelleEstatico();
            }

            this.dinamic_listaMuelles.Add(cNivelPlugemonGenerico.static_listaMuelles[numMuellesValidos]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaMuelles[numMuellesValidos].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            this.dinamic_listaMuelles[numMuellesValidos].Grados = grados;

            this.listaObjetosBackLight.Add(this.dinamic_listaMuelles[numMuellesValidos]);
            this.dinamic_listaMuelles[numMuellesValidos].MetermeEnListaParaUpdatear();
        }

        protected void AddLanzallamas(Vector2 pos, int grados, string parameters, bool itemWithIlumination)
        {
            int numLanzallamasValidos = this.dinamic_listaLanzallamas.Count;

            if (numLanzallamasValidos + 1 >= MAX_LANZALLAMAS)
            {
                cFunctions.LanzarExcepcion("MAX_LANZALLAMAS es " + MAX_LANZALLAMAS.ToString() + " > " + numLanzallamasValidos + " en nivel global " + this.index);
            }


            if (numLanzallamasValidos + 1 > cNivelPlugemonGenerico.static_listaLanzallamas.Count)
            {
                this.CrearNuevoLanzallamasEstatico();
            }

            this.dinamic_listaLanzallamas.Add(cNivelPlugemonGenerico.static_listaLanzallamas[numLanzallamasValidos]);


            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaLanzallamas[numLanzallamasValidos].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            this.dinamic_listaLanzallamas[numLanzallamasValidos].Grados = grados;
            // SetParameters runs after Position2D and Grados are set, so any parameter that
            // depends on position or angle sees the final values.
            this.dinamic_listaLanzallamas[numLanzallamasValidos].SetParameters(parameters);

            if (itemWithIlumination == true)
            {
                // The light follows the Fuego object rather than the flamethrower body, so it
                // moves with the flame.
                dBaseExtendida.ActivarLuz(this.dinamic_listaLanzallamas[numLanzallamasValidos].Fuego, 1.3f * new Vector2(100, 270), 2 * new Vector2(100, 270), Vector2.Zero, Color.Yellow, "4", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            this.listaObjetosBackLight.Add(this.dinamic_listaLanzallamas[numLanzallamasValidos]);
            this.listaObjetosBackLight.Add(this.dinamic_listaLanzallamas[numLanzallamasValidos].Fuego);
            this.dinamic_listaLanzallamas[numLanzallamasValidos].MetermeEnListaParaUpdatear();
        }

        protected void AddBolaSaltarina(Vector2 pos, string parameters, cBolaSaltarina.cTipo tipo, bool itemWithIlumination)
        {
            int numBolasSaltarinasValidas = this.dinamic_listaBolasSaltarinas.Count;

            if (numBolasSaltarinasValidas + 1 >= MAX_BOLAS_SALTARINAS)
            {
                cFunctions.LanzarExcepcion("MAX_BOLAS_SALTARINAS es " + MAX_BOLAS_SALTARINAS.ToString() + " > " + numBolasSaltarinasValidas + " en nivel global " + this.index);
            }


            if (numBolasSaltarinasValidas + 1 > cNivelPlugemonGenerico.static_listaBolasSaltarinas.Count)
            {
                this.CrearNuevoBolaSaltarinaEstatica();
            }

            this.dinamic_listaBolasSaltarinas.Add(cNivelPlugemonGenerico.static_listaBolasSaltarinas[numBolasSaltarinasValidas]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].Position2D = pos + new Vector2(horizontalLimit.X, 0);

            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].SetParameters(parameters);
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].Tipo = tipo;

            // Only the fuego type gets a light; pirana balls are added with no lighting even when
            // itemWithIlumination is true.
            switch (tipo)
            {
                case cBolaSaltarina.cTipo.fuego:
                    {
                        if (itemWithIlumination == true)
                        {
                            dBaseExtendida.ActivarLuz(this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas], 220 * Vector2.One, 220 * Vector2.One, Vector2.Zero, Color.Yellow, "2", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
                        }
                        break;
                    }
                case cBolaSaltarina.cTipo.pirana:
                    break;
            }

            this.listaObjetosBackLight.Add(this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas]);
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].MetermeEnListaParaUpdatear();
        }

        protected void AddBolaSaltarinaPredefinida(Vector2 pos, float off, cBolaSaltarina.cTipo tipo, bool itemWithIlumination)
        {
            int numBolasSaltarinasValidas = this.dinamic_listaBolasSaltarinas.Count;

            if (numBolasSaltarinasValidas + 1 >= MAX_BOLAS_SALTARINAS)
            {
                cFunctions.LanzarExcepcion("MAX_BOLAS_SALTARINAS es " + MAX_BOLAS_SALTARINAS.ToString() + " > " + numBolasSaltarinasValidas + " en nivel global " + this.index);
            }


            if (numBolasSaltarinasValidas + 1 > cNivelPlugemonGenerico.static_listaBolasSaltarinas.Count)
            {
                this.CrearNuevoBolaSaltarinaEstatica();
            }

            this.dinamic_listaBolasSaltarinas.Add(cNivelPlugemonGenerico.static_listaBolasSaltarinas[numBolasSaltarinasValidas]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].Position2D = pos + new Vector2(horizontalLimit.X, 0);

            // SetManual receives the unshifted pos, not the horizontalLimit-shifted value assigned
            // to Position2D just above.
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].SetManual(pos, off);
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].Tipo = tipo;

            switch (tipo)
            {
                case cBolaSaltarina.cTipo.fuego:
                    {
                        if (itemWithIlumination == true)
                        {
                            dBaseExtendida.ActivarLuz(this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas], 220 * Vector2.One, 220 * Vector2.One, Vector2.Zero, Color.Yellow, "2", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
                        }
                        break;
                    }
                case cBolaSaltarina.cTipo.pirana:
                    break;
            }
            this.listaObjetosBackLight.Add(this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas]);
            this.dinamic_listaBolasSaltarinas[numBolasSaltarinasValidas].MetermeEnListaParaUpdatear();
        }

        protected void AddBombaParacaidas(Vector2 pos, int grados, float tiempoReaparicion, bool itemWithIlumination)
        {
            int numBombasParacaidasValidas = this.dinamic_listaBombasParacaidas.Count;

            if (numBombasParacaidasValidas + 1 >= MAX_BOMBAS_PARACAIDAS)
            {
                cFunctions.LanzarExcepcion("MAX_BOMBAS_PARACAIDAS es " + MAX_BOMBAS_PARACAIDAS.ToString() + " > " + numBombasParacaidasValidas + " en nivel global " + this.index);
            }


            if (numBombasParacaidasValidas + 1 > cNivelPlugemonGenerico.static_listaBombasParacaidas.Count)
            {
                this.CrearNuevoBombaParacaidasEstatico();
            }

            this.dinamic_listaBombasParacaidas.Add(cNivelPlugemonGenerico.static_listaBombasParacaidas[numBombasParacaidasValidas]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas].Position2D = pos + new Vector2(horizontalLimit.X, 0);

            // posicionComienzo uses the same shift as Position2D, so a bomb that reappears after
            // tiempoReaparicion returns to where it was placed.
            this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas].posicionComienzo = pos + new Vector2(horizontalLimit.X, 0);
            this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas].tiempoReaparicion = tiempoReaparicion;

            if (itemWithIlumination == true)
            {
                // This is the only light here whose last argument is false, and it is much larger
                // than the others: 1800 to 2700 units.
                dBaseExtendida.ActivarLuz(this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas], 1800 * Vector2.One, 2700 * Vector2.One, Vector2.Zero, Color.Yellow, "2", 0.7f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), false);
            }


            this.listaObjetosBackLight.Add(this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas]);
            this.dinamic_listaBombasParacaidas[numBombasParacaidasValidas].MetermeEnListaParaUpdatear();
        }

        protected void AddEnemigo1(Vector2 pos, string parameters, string tipo, bool itemWithIlumination)
        {
            int numEnemigos1Validos = this.dinamic_listaEnemigos1.Count;

            if (numEnemigos1Validos + 1 >= MAX_ENEMIGOS_1)
            {
                cFunctions.LanzarExcepcion("MAX_ENEMIGOS_1 es " + MAX_ENEMIGOS_1.ToString() + " > " + numEnemigos1Validos + " en nivel global " + this.index);
            }


            if (numEnemigos1Validos + 1 > cNivelPlugemonGenerico.static_listaEnemigos1.Count)
            {
                this.CrearNuevoEnemigo1Estatico();
            }

            this.dinamic_listaEnemigos1.Add(cNivelPlugemonGenerico.static_listaEnemigos1[numEnemigos1Validos]);
            /*
             * Se duplica por el parallax, hay en este nivel scrolls que van mas lento que el movimiento de camara pero que aun asi el personaje
             * llegaria a la zona oculta si fuera solo un factor multiplicador de los planos normales.
             * Esto hay que hacerlo así, duplicar, porque no basta con una funcion de interpolacion de este estilo por ejemplo
             *      return escenario.Parallax * (horizontalLimit + cam.Pos.X * ordenParallax);
             * Sino que las partes derechas que pasan a ser negativas tb se ven afectadas por la multiplicacion y se les añaden
             * -limit en vez de +limit, multipolicándoser por el parallax.
             * Así lo que ve al personaje es que siempre está en su posicion sin cambiar a la derecha.
             * Se que es rebuscado y complicado pero no veo otra manera de hacerlo.
             */
            this.dinamic_listaEnemigos1[numEnemigos1Validos].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            this.dinamic_listaEnemigos1[numEnemigos1Validos].SetParameters(parameters);
            // The enemy name is built by prefixing "enemigo1" to tipo; an empty tipo gives just
            // "enemigo1".
            this.dinamic_listaEnemigos1[numEnemigos1Validos].nombreEnemigo = "enemigo1" + tipo;

            if (itemWithIlumination == true)
            {
                dBaseExtendida.ActivarLuz(this.dinamic_listaEnemigos1[numEnemigos1Validos], 200 * Vector2.One, 310 * Vector2.One, Vector2.Zero, Color.LightYellow, "2", 0.8f, 1, 999999, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            this.listaObjetosBackLight.Add(this.dinamic_listaEnemigos1[numEnemigos1Validos]);

            // Unlike the other Add methods, enemies are not put in an update list here; they go
            // into ListaEnemigosActivados instead.
            dBaseExtendida.ListaEnemigosActivados.Add(this.dinamic_listaEnemigos1[numEnemigos1Validos]);
        }
        #endregion
    }
}
