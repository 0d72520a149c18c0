// Stand-in for the terminal gateway server: discounts, loyalty points and presents, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using BravaRia;

namespace TerminalGateway
{
    public partial class Gateway
    {
        private class PointsMovement
        {
            public string Id;
            public string PAN;
            public string SalesDocumentIdentification;
            public int Points;
            public decimal Amount;
            public List<Present> Presents = new List<Present>();
            public bool Annulled;
        }

        public const int PointsPerCurrencyUnit = 10;

        // The products with a discount: code, type and value.
        public Dictionary<string, (RENDARENDiscountType Type, decimal Value)> Discounts { get; } = new Dictionary<string, (RENDARENDiscountType, decimal)>
        {
            { "COFFEE", (RENDARENDiscountType.Amount, 0.5m) },
            { "BREAD", (RENDARENDiscountType.Percentage, 10m) },
        };

        public List<RedeemablePresent> Catalogue { get; } = new List<RedeemablePresent>
        {
            new RedeemablePresent { PresentCode = "MUG", PresentDescription = "Coffee mug", PresentAbbreviatedDescription = "Mug", Points = 40, TheoreticalStock = 3, DeliveryType = RENDARENRedeemablePresentDeliveryType.Immediate },
            new RedeemablePresent { PresentCode = "CAP", PresentDescription = "Baseball cap", PresentAbbreviatedDescription = "Cap", Points = 25, TheoreticalStock = 10, DeliveryType = RENDARENRedeemablePresentDeliveryType.Immediate },
            new RedeemablePresent { PresentCode = "BAG", PresentDescription = "Travel bag", PresentAbbreviatedDescription = "Bag", Points = 150, TheoreticalStock = 1, DeliveryType = RENDARENRedeemablePresentDeliveryType.Deferred, DeliveryTerm = 15 },
        };

        private readonly Dictionary<string, bool> consolidations = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> points = new Dictionary<string, int>();
        private readonly List<PointsMovement> awards = new List<PointsMovement>();
        private readonly List<PointsMovement> redemptions = new List<PointsMovement>();

        private void AddLoyaltyRoutes()
        {
            On<DiscountsCheckingRequest>("discountschecking", r => ApplyDiscounts(new DiscountsCheckingResponse(), r.SalesLines));
            On<DiscountsConsolidationRequest>("discountsconsolidation", DiscountsConsolidation);
            On<ConsolidatedDiscountsAnulationRequest>("consolidateddiscountsanulation", ConsolidatedDiscountsAnulation);
            On<AwardPointsRequest>("awardpoints", AwardPoints);
            On<AwardedPointsAnulationRequest>("awardedpointsanulation", AwardedPointsAnulation);
            On<AvailablePointsBalanceRequest>("availablepointsbalance", r => Ok(new AvailablePointsBalanceResponse { Points = Points(r.PAN) }));
            On<GetRedeemablePresentsRequest>("getredeemablepresents", r => Ok(new GetRedeemablePresentsResponse { Presents = Catalogue }));
            On<RedeemPointsRequest>("redeempoints", RedeemPoints);
            On<RedeemedPointsAnulationRequest>("redeemedpointsanulation", RedeemedPointsAnulation);
        }

        private int Points(string pan)
        {
            return points.TryGetValue(pan ?? "", out int balance) ? balance : 0;
        }

        private T ApplyDiscounts<T>(T response, List<SaleLine> lines) where T : DiscountsCheckingResponse
        {
            foreach (SaleLine line in lines)
            {
                bool listed = Discounts.TryGetValue(line.ProductCode ?? "", out var discount);
                line.DiscountType = listed ? discount.Type : RENDARENDiscountType.Amount;
                line.DiscountValue = listed ? discount.Value : 0;
            }
            response.SalesLines = lines;
            response.AppliedTotalDiscount = lines.Sum(Discount);
            response.Amount = lines.Sum(l => l.Amount) - response.AppliedTotalDiscount;
            return Ok(response);
        }

        private object DiscountsConsolidation(DiscountsConsolidationRequest request)
        {
            DiscountsConsolidationResponse response = ApplyDiscounts(new DiscountsConsolidationResponse(), request.SalesLines);
            response.TransactionId = Guid.NewGuid().ToString("N");
            consolidations[response.TransactionId] = false;
            return response;
        }

        private object ConsolidatedDiscountsAnulation(ConsolidatedDiscountsAnulationRequest request)
        {
            if (!consolidations.TryGetValue(request.TransactionId, out bool cancelled) || cancelled)
            {
                return Refuse(new ConsolidatedDiscountsAnulationResponse(), "No consolidation to cancel with id " + request.TransactionId, 5);
            }
            consolidations[request.TransactionId] = true;
            return Ok(new ConsolidatedDiscountsAnulationResponse(), "Consolidation " + request.TransactionId + " cancelled");
        }

        private object AwardPoints(AwardPointsRequest request)
        {
            PointsMovement award = new PointsMovement { Id = Guid.NewGuid().ToString("N"), PAN = request.PAN, SalesDocumentIdentification = request.SalesDocumentIdentification, Points = (int)Math.Floor(request.SalesLines.Sum(l => l.Amount)) };
            awards.Add(award);
            AwardPointsResponse response = new AwardPointsResponse { TransactionId = award.Id, ReceiptsInfo = Receipts(request.ReceiptsType, award.Points + " points awarded") };
            response.PreviousPoints = Points(award.PAN);
            response.LaterPoints = points[award.PAN] = response.PreviousPoints + award.Points;
            return Ok(response);
        }

        private object AwardedPointsAnulation(AwardedPointsAnulationRequest request)
        {
            PointsMovement award = awards.FirstOrDefault(a => !a.Annulled && (a.Id == request.TransactionId || (request.PAN != null && request.SalesDocumentIdentification != null && a.PAN == request.PAN && a.SalesDocumentIdentification == request.SalesDocumentIdentification)));
            if (award == null)
            {
                return Refuse(new AwardedPointsAnulationResponse(), "No award to cancel", 6);
            }
            award.Annulled = true;
            AwardedPointsAnulationResponse response = new AwardedPointsAnulationResponse { ReceiptsInfo = Receipts(request.ReceiptsType, award.Points + " points cancelled") };
            response.PreviousPoints = Points(award.PAN);
            response.LaterPoints = points[award.PAN] = response.PreviousPoints - award.Points;
            return Ok(response);
        }

        private object RedeemPoints(RedeemPointsRequest request)
        {
            PointsMovement redemption = new PointsMovement { Id = Guid.NewGuid().ToString("N"), PAN = request.PAN, Amount = request.Amount };
            if (request.RedeemType == RENDARENRedeemType.ByAmount)
            {
                redemption.Points = (int)Math.Ceiling(request.Amount * PointsPerCurrencyUnit);
            }
            else
            {
                foreach (Present present in request.Presents)
                {
                    RedeemablePresent item = Catalogue.FirstOrDefault(c => c.PresentCode == present.PresentCode);
                    if (item == null || item.TheoreticalStock < present.UnitsToRedeem)
                    {
                        return Refuse(new RedeemPointsResponse(), "Not enough stock of " + present.PresentCode, 7);
                    }
                    redemption.Points += item.Points * present.UnitsToRedeem;
                    present.PresentDescription = item.PresentDescription;
                    present.PresentAbbreviatedDescription = item.PresentAbbreviatedDescription;
                    present.PreviousStock = item.TheoreticalStock;
                    present.LaterStock = item.TheoreticalStock - present.UnitsToRedeem;
                    redemption.Presents.Add(present);
                }
            }
            if (redemption.Points > Points(request.PAN))
            {
                return Refuse(new RedeemPointsResponse(), "Not enough points: " + redemption.Points + " needed, " + Points(request.PAN) + " available", 8);
            }

            foreach (Present present in redemption.Presents)
            {
                Catalogue.First(c => c.PresentCode == present.PresentCode).TheoreticalStock -= present.UnitsToRedeem;
            }
            redemptions.Add(redemption);
            RedeemPointsResponse response = new RedeemPointsResponse { TransactionId = redemption.Id, Presents = redemption.Presents, ReceiptsInfo = Receipts(request.ReceiptsType, redemption.Points + " points redeemed") };
            response.PreviousPoints = Points(redemption.PAN);
            response.LaterPoints = points[redemption.PAN] = response.PreviousPoints - redemption.Points;
            return Ok(response);
        }

        private object RedeemedPointsAnulation(RedeemedPointsAnulationRequest request)
        {
            PointsMovement redemption = redemptions.FirstOrDefault(r => r.Id == request.TransactionId && !r.Annulled);
            if (redemption == null)
            {
                return Refuse(new RedeemedPointsAnulationResponse(), "No redemption to cancel with id " + request.TransactionId, 9);
            }
            redemption.Annulled = true;
            foreach (Present present in redemption.Presents)
            {
                Catalogue.First(c => c.PresentCode == present.PresentCode).TheoreticalStock += present.UnitsToRedeem;
            }
            RedeemedPointsAnulationResponse response = new RedeemedPointsAnulationResponse { Amount = redemption.Amount, ReceiptsInfo = Receipts(request.ReceiptsType, redemption.Points + " points given back") };
            response.PreviousPoints = Points(redemption.PAN);
            response.LaterPoints = points[redemption.PAN] = response.PreviousPoints + redemption.Points;
            return Ok(response);
        }
    }
}
