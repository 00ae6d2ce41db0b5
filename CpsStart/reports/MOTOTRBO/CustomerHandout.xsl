<?xml version="1.0" encoding="utf-8"?>
<!-- The PCR line's customer handout: the dealer information, the radio information and every visible
     setting of the radio, over the document that ConfigReportsBuilder builds (ReportViewModelBase
     transforms it with sTitle and the urn:GUIRes object; fields whose Visible is not True are left out). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:res="urn:GUIRes" exclude-result-prefixes="res">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:param name="sTitle"/>

  <xsl:template match="/configuration">
    <html>
      <head>
        <title><xsl:value-of select="$sTitle"/></title>
        <style>table{border-collapse:collapse} td{border:1px solid #999;padding:2px 6px;vertical-align:top}</style>
      </head>
      <body>
        <h1><xsl:value-of select="$sTitle"/></h1>
        <h2>Dealer Information</h2>
        <table>
          <tr>
            <td><xsl:value-of select="DEALER_INFO/LEFT"/></td>
            <td><xsl:value-of select="DEALER_INFO/MIDDLE"/></td>
            <td><xsl:value-of select="DEALER_INFO/RIGHT"/></td>
          </tr>
        </table>
        <h2>Radio Information</h2>
        <table>
          <xsl:apply-templates select="RADIO_INFO/SET/*[@Visible='True'] | RADIO_INFO/RadioType[@Visible='True']
                                       | RADIO_INFO/CFS_FEATURES/*[@Visible='True']"/>
        </table>
        <!-- The radio's settings: each category that has sets, after the two information elements. -->
        <xsl:for-each select="*[SET][not(self::RADIO_INFO) and not(self::DEALER_INFO)]">
          <h2><xsl:value-of select="res:GetString(local-name())"/></h2>
          <xsl:apply-templates select="SET"/>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>

  <!-- A set: its name (when it has one) and a row per visible field or nested category. -->
  <xsl:template match="SET">
    <xsl:if test="string(@Name) != ''">
      <h3><xsl:value-of select="@Name"/></h3>
    </xsl:if>
    <table>
      <xsl:apply-templates select="*[@Visible='True'] | *[not(@Visible)][SET]"/>
    </table>
  </xsl:template>

  <!-- A field: label and value; a multi-selection list shows only its visible items. -->
  <xsl:template match="*">
    <tr>
      <td><xsl:value-of select="res:GetString(local-name())"/></td>
      <td>
        <xsl:choose>
          <xsl:when test="ListItem">
            <xsl:for-each select="ListItem[@Visible='True']">
              <xsl:if test="position() &gt; 1">, </xsl:if>
              <xsl:value-of select="."/>
            </xsl:for-each>
          </xsl:when>
          <xsl:otherwise><xsl:value-of select="."/></xsl:otherwise>
        </xsl:choose>
      </td>
    </tr>
  </xsl:template>

  <!-- A nested category (an embedded set list): its sets as nested tables. -->
  <xsl:template match="*[not(@Visible)][SET]">
    <tr>
      <td><xsl:value-of select="res:GetString(local-name())"/></td>
      <td><xsl:apply-templates select="SET"/></td>
    </tr>
  </xsl:template>
</xsl:stylesheet>
