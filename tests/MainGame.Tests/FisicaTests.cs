/*
 * Physics tests that build box-collider planes as the game does and step them with the game's own
 * physics update, each inside a world of its own. Collision and separation handlers on the
 * fixtures record each contact, so the tests can check what was hit, when contact ended, and that
 * a handler returning false lets a body pass through.
 */
using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>
    /// Contacts between cPlano3DPhy bodies built as the game builds them and stepped as cBase steps them.
    /// Each test works in a world of its own (Juego.EnMundoPropio).
    /// </summary>
    [Collection("Juego")]
    public class FisicaTests
    {
        readonly Juego juego;
        public FisicaTests(Juego juego) { this.juego = juego; juego.Cargado(); }

        /// <summary>
        /// Each call steps the world the way the game steps it each update.
        /// </summary>
        static void Pasos(cBase b, int n) { for (int i = 0; i < n; i++) cPlano3DPhy.ActualizarFisica2D(b); }

        /// <summary>
        /// Positions are box centres, as the asserts below bear out.
        /// </summary>
        static cPlano3DPhy Plano(cBase b, float x, float y, float w, float h, cPhyBodyType tipo)
        {
            return new cPlano3DPhy(b, "blanco", new Vector2(x, y), new Vector2(w, h), tipo, cShapeType.BoxCollider);
        }

        [Fact]
        public void UnCuerpoCaeSobreElSueloSeQuedaLaParedLoParaYAlSepararseSeAvisa()
        {
            juego.EnMundoPropio(b =>
            {
                var suelo = Plano(b, 0, 0, 1000, 100, cPhyBodyType.Static);
                var pared = Plano(b, 450, 300, 100, 600, cPhyBodyType.Static);
                var caja = Plano(b, 0, 400, 100, 100, cPhyBodyType.Dynamic);
                var choques = new List<Fixture[]>(); var separaciones = new List<Fixture[]>();
                // Each handler notes the pair of fixtures it was called with; returning true keeps
                // the contact.
                caja.fix.OnCollision = (a, o, c) => { choques.Add(new[] { a, o }); return true; };
                caja.fix.OnSeparation = (a, o) => separaciones.Add(new[] { a, o });

                Pasos(b, 120);
                // The floor, 100 high at y 0, has its top at 50, so the 100-high box rests with
                // its centre at 100.
                Assert.InRange(caja.Position2D.Y, 98f, 102f);
                Assert.Equal(caja.Body.Position, caja.Position2D);
                Assert.InRange(caja.Velocity.Y, -5f, 5f);
                // Resting must report one collision only, with the floor.
                Assert.Single(choques);
                Assert.Same(caja.fix, choques[0][0]); Assert.Same(suelo.fix, choques[0][1]);
                Assert.Empty(separaciones);

                caja.Velocity = new Vector2(800, 0);
                Pasos(b, 40);
                // The wall's left face is at 450 − 50 = 400, so the box's centre stops at 350.
                Assert.InRange(caja.Position2D.X, 347f, 353f);
                Assert.InRange(caja.Position2D.Y, 98f, 102f);
                Assert.Contains(choques, c => c[1] == pared.fix);

                // Moving the box off the floor ends the contact, which the next step reports as a
                // separation.
                caja.Position2D = new Vector2(0, 400);
                Pasos(b, 1);
                Assert.Contains(separaciones, s => s[0] == caja.fix && s[1] == suelo.fix);
            });
        }

        [Fact]
        public void SiOnCollisionDevuelveFalseElCuerpoAtraviesa()
        {
            juego.EnMundoPropio(b =>
            {
                var suelo = Plano(b, 0, 0, 1000, 100, cPhyBodyType.Static);
                var caja = Plano(b, 0, 400, 100, 100, cPhyBodyType.Dynamic);
                var otros = new List<Fixture>();
                // Returning false from the floor's handler cancels each contact, so the box keeps
                // falling.
                suelo.fix.OnCollision = (a, o, c) => { Assert.Same(suelo.fix, a); otros.Add(o); return false; };

                Pasos(b, 120);
                Assert.Contains(caja.fix, otros);
                Assert.True(caja.Position2D.Y < -300f, "the body stopped at " + caja.Position2D.Y);
            });
        }
    }
}
